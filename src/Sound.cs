/*
 * One pooled effect sound owned by SoundMgr. Create loads a clip and adds an AudioSource, Play
 * configures and starts it, and Update deactivates the GameObject once playback stops, which marks
 * it free for SoundMgr.PlaySound to reuse.
 */
using UnityEngine;

public class Sound : MonoBehaviour 
{
    public AudioSource sound_audio = null;

    public string sound_name = string.Empty;

    private void Start ()
    {
            
	}

    private void Update()
    {
        if(null == sound_audio || !sound_audio.isPlaying)
        {
            gameObject.SetActive(false);
        }
    }

    public AudioSource Play(WrapMode _wrapMode, float _volume, Vector3 _pos)
    {
        if (null == sound_audio)
        {
            return null;
        }

        // A zero position means 2D playback; any other position plays in 3D at that point, at full
        // volume within 5 units.
        if(Vector3.zero == _pos)
        {
            sound_audio.spatialBlend = 0;
        }
        else
        {
            sound_audio.minDistance = 5.0f;
            sound_audio.spatialBlend = 1.0f;
            sound_audio.transform.position = _pos;
        }

        // Only WrapMode.Loop loops, and a looping sound stays active until it is stopped.
        sound_audio.loop = WrapMode.Loop == _wrapMode;
        sound_audio.volume = _volume;

        sound_audio.Play();

        return sound_audio;
    }

    public AudioSource Create(string strPath, WrapMode _wrapMode, float _volume, Vector3 _pos)
    {
        AudioClip audioClip = ResUtil.LoadAudioClip(strPath);

        if (null == audioClip)
        {
            return null;
        }

        sound_audio = gameObject.AddComponent<AudioSource>();
        sound_audio.clip = audioClip;

        sound_name = strPath;

        return Play(_wrapMode, _volume, _pos);
    }
}
