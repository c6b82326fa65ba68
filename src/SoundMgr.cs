/*
 * Central audio manager: one looping 2D music source, one button-click source and a pool of effect
 * sounds, all under a persistent parent. Volumes are read from PlayerPrefs at construction and
 * written back only when a setter is asked to save. Effect sounds are reused by path: PlaySound
 * takes an inactive Sound with the same path or builds a new one, and Sound.Update deactivates
 * each sound when it finishes.
 */
using System.Collections.Generic;
using UnityEngine;

public class SoundMgr : XcSingleton<SoundMgr>
{
    GameObject m_soundParent = null;
    GameObject m_effectSoundParent = null;
    AudioSource m_bgmAudio = null;
    AudioSource m_btnAudio = null;

    float m_effectSoundVolume = 1.0f;

    List<Sound> m_effectSoundList = new List<Sound>();
    
    public SoundMgr()
    {
        // These keys match those written by SetBgmVolume and SetEffectSoundVolume; the defaults
        // are 0.3 for music and 1.0 for effects.
        float fBgmVolume = PlayerPrefs.GetFloat("bgm", 0.3f);
        float fEffectSoundVolume = PlayerPrefs.GetFloat("sound" , 1.0f);
        Init(fBgmVolume, fEffectSoundVolume);
    }
    
    /// <summary>
    /// Each source is created only when missing, so a later call updates the stored effect volume
    /// but leaves the existing sources' volumes as they were.
    /// </summary>
    public void Init(float _bgmVolume , float _effectSoundVolume)
    {
        m_effectSoundVolume = _effectSoundVolume;

        if (null == m_soundParent)
        {
            m_soundParent = new GameObject("SoundParent");
            GameObject.DontDestroyOnLoad(m_soundParent);
        }

        if (null == m_bgmAudio)
        {
            GameObject bgmParent = new GameObject("BGM");
            bgmParent.transform.parent = m_soundParent.transform;

            m_bgmAudio = bgmParent.AddComponent<AudioSource>();
            m_bgmAudio.loop = true;
            m_bgmAudio.spatialBlend = 0.0f;
            m_bgmAudio.volume = _bgmVolume;
        }

        if (null == m_btnAudio)
        {
            GameObject btnParent = new GameObject("Button");
            btnParent.transform.parent = m_soundParent.transform;

            m_btnAudio = btnParent.AddComponent<AudioSource>();
            m_btnAudio.clip = ResUtil.LoadAudioClip("Sound/button");
            m_btnAudio.loop = false;
            m_btnAudio.spatialBlend = 0.0f;
            m_btnAudio.volume = _effectSoundVolume;
        }
    }

    public bool isPlayBgm
    {
        get
        {
            // Without a music source, isPlayBgm reports false and getBgmVolume reports 0.
            if(m_bgmAudio == null)
            {
                return false;
            }

            return m_bgmAudio.isPlaying;
        }
    }

    public float getBgmVolume
    {
        get
        {
            if (null == m_bgmAudio)
            {
                return 0.0f;
            }

            return m_bgmAudio.volume;
        }
    }

    public void SetBgmVolume(float fVolume , bool _isSave = false)
    {
        if (null == m_bgmAudio)
        {
            return;
        }

        m_bgmAudio.volume = fVolume;

        if(_isSave)
        {
            PlayerPrefs.SetFloat("bgm", fVolume);
            PlayerPrefs.Save();
        }
    }

    public void PlayBGM(string strPath)
    {
        if (null == m_bgmAudio)
        {
            return;
        }

        // The clip is replaced before the check, so a failed load leaves the music source with no
        // clip and nothing starts.
        m_bgmAudio.clip = ResUtil.LoadAudioClip(strPath);
        
        if (null == m_bgmAudio.clip)
        {
            return;
        }

        m_bgmAudio.Play();
    }

    public void StopBGM()
    {
        if (null != m_bgmAudio)
        {
            m_bgmAudio.Stop();
        }
    }

    public void PauseBGM(bool _isPause)
    {
        if(null != m_bgmAudio)
        {
            if(_isPause)
            {
                m_bgmAudio.Pause();
            }
            else
            {
                m_bgmAudio.Play();
            }
        }
    }

    public void PlayBtnSound()
    {
        if (null != m_btnAudio)
        {
            m_btnAudio.Play();
        }
    }

	public void Clear()
	{
        // Destroys every pooled effect object and empties the pool; the music and button sources
        // are kept.
        for (int i = 0; i < m_effectSoundList.Count; ++i)
        {
            if (null != m_effectSoundList[i])
            {
                GameObject.Destroy(m_effectSoundList[i].gameObject);
            }
        }

        m_effectSoundList.Clear();

        if (null == m_effectSoundParent)
        {
            return;
        }

        // 완전 삭제하기!!
        GameObject.Destroy(m_effectSoundParent);
    }

    public float getEffectSoundVolume
    {
        get
        {
            return m_effectSoundVolume;
        }
    }

    public void SetEffectSoundVolume(float fVolume , bool _isSave = false)
    {
        // The new volume applies to the button source and to effects started afterwards; effects
        // already playing keep their volume.
        m_effectSoundVolume = fVolume;

        if(null != m_btnAudio)
        {
            m_btnAudio.volume = fVolume;
        }

        if (_isSave)
        {
            PlayerPrefs.SetFloat("sound", fVolume);
            PlayerPrefs.Save();
        }
    }

    public AudioSource PlaySound_2D(string _strPath ,  WrapMode _wrapMode )
    {
        // A zero position makes Sound.Play use 2D playback.
        return PlaySound(_strPath, Vector3.zero , _wrapMode);
    }
     
    public AudioSource PlaySound(string _strPath, Vector3 _pos , WrapMode _wrapMode )
    {
        if(null == m_effectSoundParent)
        {
            m_effectSoundParent = new GameObject("EffectSound");
            GameObject.DontDestroyOnLoad(m_effectSoundParent);
        }

        // Reuse needs the pooled object to be inactive, meaning finished, and created for the same
        // path; a playing copy is never interrupted, so overlapping calls add objects.
        Sound useSound = m_effectSoundList.Find(_search => false == _search.gameObject.activeSelf && _search.sound_name == _strPath);

        if (null != useSound)
        {
            useSound.gameObject.SetActive(true);
            useSound.Play(_wrapMode, getEffectSoundVolume, _pos);
        }
        else
        {
            GameObject soundObject = new GameObject(_strPath);
			ResUtil.SetAttach(soundObject.transform, m_effectSoundParent.transform);

            useSound = soundObject.AddComponent<Sound>();
            // If the clip fails to load, the new Sound has no AudioSource and this returns null,
            // though the object still joins the pool.
            useSound.Create(_strPath, _wrapMode, getEffectSoundVolume, _pos);

            m_effectSoundList.Add(useSound);
        }

        return useSound.sound_audio;
    }

	public void StopSound( AudioSource source)
	{
		if ( null == source )
		{
            return;
        }

        // Stopping lets the owning Sound's Update deactivate it, which returns it to the pool.
        source.Stop();

        source = null;
	}
};
