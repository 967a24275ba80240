/*
 * Empty subclass of ArmamentImpact; it adds no members or behaviour of its own.
 */
using UnityEngine;

public class BallisticImapct : ArmamentImpact 
{
}
