/*
 * The flash of light on the ground where a missile lands (SO_Pool.getPanelShine). Its pool shows
 * it; like any ArmamentCycle it hides itself after lifeTime seconds.
 */
public class PanelFlash : ArmamentCycle
{
}
