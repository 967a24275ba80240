/*
 * Single-bit mask constants together with their layer names. The two collider masks are ORs of
 * them: 0x10201 = PLANE | FRIENDLY | DEFAULT and 0x101 = ENEMY | DEFAULT.
 */
using UnityEngine;

public class LayerColliderData : MonoBehaviour
{
    public const int DEFAULT = 1;
    public const string DEFAULT_LAYER_NAME = "Default";
    public const int DIXING = 0x40000;
    public const int ENEMY = 0x100;
    public const int ENEMY_BULLET_COLLIDER = 0x10201;
    public const string ENEMY_BULLET_LAYER_NAME = "EnemyWeapon";
    public const string ENEMY_LAYER_NAME = "Enemy";
    public const int FRIENDLY = 0x200;
    public const int FRIENDLY_BULLET_COLLIDER = 0x101;
    public const string FRIENDLY_BULLET_LAYER_NAME = "FriendlyWeapon";
    public const string FRIENDLY_LAYER_NAME = "Friendly";
    public const int PLANE = 0x10000;
    public const string PLANE_LAYER_NAME = "Plane";
    public const int TARGET = 0x4000;
}
