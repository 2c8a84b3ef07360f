using UnityEngine;

/// <summary>
/// Plays the game's two sounds through one AudioSource; silent when there is none in the scene.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance;

    public AudioSource Source;
    public AudioClip ButtonPressClip;
    public AudioClip GiftClickClip;

    private void Awake()
    {
        Instance = this;
    }

    public static void PlayButtonPress()
    {
        if (Instance != null)
        {
            Instance.Source.PlayOneShot(Instance.ButtonPressClip);
        }
    }

    public static void PlayGiftClick()
    {
        if (Instance != null)
        {
            Instance.Source.PlayOneShot(Instance.GiftClickClip);
        }
    }
}
