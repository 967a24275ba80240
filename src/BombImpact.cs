/*
 * Declares a bomb impact type that adds no members to ArmamentImpact.
 */
using UnityEngine;

public class BombImpact : ArmamentImpact {
}
