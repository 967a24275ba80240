/*
 * Pulse machine gun weapon: each UI shot fires through the warplane with an aim offset, and
 * isStartShot makes the tracer smoke and looping shot sound start once per burst and stop once in
 * stopShootWeapon.
 */
using UnityEngine;
/**脉冲机枪*/
public class SO_Pill :SO_Weapon
{
    bool isStartShot = false;
    float percentX;
    float percentY;
    void Update()
    {
        // While the weapon is resuming, shows the countdown from resumeAllTime and the time
        // elapsed since resumeStartTime.
        if (isResume)
        {
          countShow(weaponProperty.resumeAllTime,Time.time-resumeStartTime);
        }
    }
    public override void nguiClickShotWeapon(float percentX, float percentY)
    {

        if (checkCanWeaponShoot())
        {


            // Inside the aim area the offset comes from getShotPercent; otherwise the shot goes
            // straight with both percents 0.
            if (controler.so_aim.isIn)
            {
                getShotPercent(ref percentX, ref percentY);
            }
            else
            {
                percentX = percentY = 0;
            }
            this.percentX = percentX;
            this.percentY = percentY;
            controler.warplane.shootBullet(percentX, percentY, this, weaponProperty.freCount);

            uiClickShotSetData();
            //开始发射后控制曳光
            if (isStartShot == false)
            {
                // Latched until stopShootWeapon, so repeated shots during a burst do not restart
                // the smoke or sound.
                isStartShot = true;
                SO_Pool.instance.shotBulletSmokeEffect(weaponProperty.freCount, WarplaneMine.instance.bulletShotArray[1].transform, WarplaneMine.instance.bulletShotArray[2].transform,
                    WarplaneMine.instance.bulletShotArray[4].transform);


                  SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.GAMING_BULLET_SHOT);

            }

        }
        else
        {
            // Firing can be refused without an empty clip; in that case only the muzzle glow is
            // ended and the burst state is kept.
            if (isWeaponHaveNoClip())
            {
                stopShootWeapon();


                  SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.GAMING_BULLET_NO_CLIP);

            }
            else
            {
                WarplaneMine.instance.bulletEndShine();

            }
        }

        GunshipGameLogShow.Instance.FuncShowLogic();
    }
    public override void stopShootWeapon()
    {
        WarplaneMine.instance.bulletEndShine();
        controler.warplane.stopShootBullet();
        //停止发射后控制曳光
        if (isStartShot == true)
        {

              SO_Audio.instance.stop(SO_Audio.AUDIO_TYPE.GAMING_BULLET_SHOT);

            isStartShot = false;
            SO_Pool.instance.endPlayBulletSmokeEffect();
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

}
