using UnityEngine;

/// <summary>
/// Plays the game's sounds and background music (Resources "Audio/" + name), each on an
/// AudioSource of the Globals object: a sound only while GameSetting.Data.EnableAudio is on,
/// music only while EnableMusic is on. It keeps the names of the music playing and of the last
/// sound.
/// </summary>
public class AudioManager : MonoBehaviour
{
    private const string AudioPath = "Audio/";

    private AudioSource mMusicSource;
    private AudioSource mSoundSource;

    /// <summary>
    /// The background music playing (empty when none is).
    /// </summary>
    private string mMusicName = string.Empty;
    /// <summary>
    /// The sound played last.
    /// </summary>
    private string mSoundName = string.Empty;

    void Awake()
    {
        mMusicSource = gameObject.AddComponent<AudioSource>();
        mSoundSource = gameObject.AddComponent<AudioSource>();
    }

    public void PlaySound(string name)
    {
        if (!GameSetting.Data.EnableAudio || string.IsNullOrEmpty(name))
        {
            return;
        }
        AudioClip clip = ResourcesLoader.Load<AudioClip>(AudioPath + name);
        if (clip == null)
        {
            return;
        }
        mSoundName = name;
        mSoundSource.PlayOneShot(clip);
    }

    /// <summary>
    /// The music already playing goes on without starting again.
    /// </summary>
    public void PlayBackgroundMusic(string name, bool loop)
    {
        if (!GameSetting.Data.EnableMusic || string.IsNullOrEmpty(name))
        {
            return;
        }
        if (mMusicSource.isPlaying && mMusicName == name)
        {
            return;
        }
        AudioClip clip = ResourcesLoader.Load<AudioClip>(AudioPath + name);
        if (clip == null)
        {
            return;
        }
        mMusicName = name;
        mMusicSource.clip = clip;
        mMusicSource.loop = loop;
        mMusicSource.Play();
    }

    public void StopBackgroundMusic()
    {
        mMusicSource.Stop();
        mMusicSource.clip = null;
        mMusicName = string.Empty;
    }
}
