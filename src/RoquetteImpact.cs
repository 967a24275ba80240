/*
 * Adds no members to ArmamentImpact and serves only as a separate component type.
 */
using UnityEngine;

public class RoquetteImpact : ArmamentImpact
{
}
