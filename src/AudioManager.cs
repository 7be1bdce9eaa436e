using UnityEngine;

/// <summary>
/// Music and sound effects. The volumes are the saved MUSICVALUE and SFXVALUE (0 to 1).
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager instance;
    public AudioSource _MusicSource;
    public AudioSource _SfxSource;
    public AudioClip _GameOverClip;
    public AudioClip _CoinClip;
    public AudioClip _PurchaseClip;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        SetSond();
        PlayMusic(true);
    }

    public void GameOverSound()
    {
        _SfxSource.PlayOneShot(_GameOverClip);
    }

    public void CoinCollectionSound()
    {
        _SfxSource.PlayOneShot(_CoinClip);
    }

    public void OnSuccessPurchase()
    {
        _SfxSource.PlayOneShot(_PurchaseClip);
    }

    /// <summary>
    /// true starts the music if it is not playing yet; false stops it.
    /// </summary>
    public void PlayMusic(bool pbOn)
    {
        if (!pbOn)
        {
            _MusicSource.Stop();
        }
        else if (!_MusicSource.isPlaying)
        {
            _MusicSource.Play();
        }
    }

    public void SetSond()
    {
        _MusicSource.volume = PlayerPrefs.GetFloat("MUSICVALUE");
        _SfxSource.volume = PlayerPrefs.GetFloat("SFXVALUE");
    }
}
