/*
 * Singleton that persists across scenes and owns the background music volume. Awake initialises
 * DocFileData and SO_MobileLayer before anything else, keeps the first instance and destroys later
 * copies. playAudio and endAudio each choose a start and end volume from DocFileData.music and
 * start a fade. Update applies the fade linearly over time seconds of real time, so it is
 * unaffected by time scale, and a fade that ends below 0.05 stops the source.
 */
using UnityEngine;
using System.Collections.Generic;

public class AudioDebark : MonoBehaviour 
{
    public AudioClip backgroundClip;

    public static AudioDebark instance;

    private float start;
    private float end;

    internal bool isStart;
    private float startTime;
    private float time = 8.0f;

    public List<AudioClip> audioList = new List<AudioClip>();
    
    void Awake()
    {
		//最先在该脚本初始化数据
		DocFileData.init();
		SO_MobileLayer.init();
		
        if (instance != null)
        {
            Destroy(gameObject);
        }
        else
        {
            instance = this;

            name = GetType().ToString();

            DontDestroyOnLoad(this);
        }
        
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    public void endAudio()
    {
        isStart = true;
        start = DocFileData.music;

        // When checkPlayGameHaveBackgroundAudio is true the music only fades down to 0.4 of its
        // setting instead of to silence; playAudio mirrors this for the fade up.
        if (SO_MobileLayer.checkPlayGameHaveBackgroundAudio())
        {
            end = 0.4f * DocFileData.music;
        }
        else
        {
            end = 0.0f;
        }

        startTime = Time.realtimeSinceStartup;

        GunshipGameLogShow.Instance.FuncShowLogic();
    }


    public void pauseAudio()
    {
        audio.Pause();
    }

    public void playAudio()
    {
        isStart = true;

        if (SO_MobileLayer.checkPlayGameHaveBackgroundAudio())
        {
            start = 0.4f * DocFileData.music;
        }
        else
        {
            start = 0.0f;
        }

        end = DocFileData.music;

        startTime = Time.realtimeSinceStartup;
        // The source is started only when the target volume is at least 0.05, the same threshold
        // Update uses to stop it.
        if (end >= 0.05f)
        {
            audio.Play();
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    public void resumeAudio()
    {
        if (SO_MobileLayer.checkPlayGameHaveBackgroundAudio())
        {
            if (audio.volume >= 0.05f)
            {
                audio.Play();
            }
        }
    }

    void Update()
    {
        if (isStart)
        {
            if (Time.realtimeSinceStartup - startTime <= time)
            {
                // Linear fade: with start 0.4, end 1 and 4 of 8 seconds gone, the volume is 0.5 *
                // 0.6 + 0.4 = 0.7.
                audio.volume = (Time.realtimeSinceStartup - startTime) / time * (end - start) + start;
            }
            else
            {
                audio.volume = end;
                if (end < 0.05f)
                {
                    audio.Stop();
                }
                isStart = false;
            }
        }

        GunshipGameLogShow.Instance.GameShowUpdate();
    }
}
