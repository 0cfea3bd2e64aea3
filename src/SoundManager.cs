/*
 * Gives the rest of the game one place to play sounds. Awake publishes the component as the static
 * Instance, and Start, which runs on a later frame, hands bgmAudio to bgmSource and starts it.
 * Each Play method passes one fixed clip to PlayOneShot on audioSource, leaving bgmSource's clip
 * untouched.
 */
using UnityEngine;

/// <summary>
/// Plays the game's sounds: each effect once on audioSource, and the music on bgmSource from the
/// start of the game.
/// </summary>
public class SoundManager : MonoBehaviour {

    /// <summary>
    /// Set by the latest Awake, and the way callers reach the sounds, so it is null until Awake has
    /// run.
    /// </summary>
    public static SoundManager Instance;

    //効果音
    public AudioSource audioSource;
    //BGM
    public AudioSource bgmSource;
    /// <summary>
    /// Read only in Start, so changing it later does not change the music until Play is called
    /// again.
    /// </summary>
    public AudioClip bgmAudio;

    //効果音のクリップ
    public AudioClip decisionAudio;
    public AudioClip moveAudio;
    public AudioClip coverOpenAudio;
    public AudioClip getItemAudio;
    public AudioClip pushButtonAudio;
    public AudioClip barAudio;
    public AudioClip openPetriDishAudio;
    public AudioClip openCorkAudio;
    public AudioClip switchOnAudio;
    public AudioClip brushAudio;
    public AudioClip scissorsAudio;
    public AudioClip ladderAudio;
    public AudioClip knobAudio;
    public AudioClip duckAudio;
    public AudioClip lighterAudio;
    public AudioClip fuseAudio;
    public AudioClip fireWorksAudio;
    public AudioClip waterAudio;
    public AudioClip kajiruAudio;
    public AudioClip rabbitAudio;
    public AudioClip moveTestTubeAudio;
    public AudioClip openDoorAudio;
    public AudioClip doNotOpenAudio;

    /// <summary>
    /// Sets nothing but Instance, so it does not depend on the audio fields being filled yet.
    /// </summary>
    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Runs on the first frame after Awake, once the audio fields are in place. Each new load of
    /// the game starts the music again and records bgmAudio among the sounds played.
    /// </summary>
    void Start()
    {
        bgmSource.clip = bgmAudio;
        bgmSource.Play();
    }

    /// <summary>
    /// Like every effect method below, it adds its one clip to audioSource without stopping,
    /// replacing or restarting the music on bgmSource.
    /// </summary>
    public void PlayDecisionAudio()
    {
        audioSource.PlayOneShot(decisionAudio);
    }

    public void PlayMoveAudio()
    {
        audioSource.PlayOneShot(moveAudio);
    }

    public void PlayCoverOpenAudio()
    {
        audioSource.PlayOneShot(coverOpenAudio);
    }

    public void PlayGetItemAudio()
    {
        audioSource.PlayOneShot(getItemAudio);
    }

    public void PlayPushButtonAudio()
    {
        audioSource.PlayOneShot(pushButtonAudio);
    }

    public void PlayBar()
    {
        audioSource.PlayOneShot(barAudio);
    }

    public void PlayOpenPetriDishAudio()
    {
        audioSource.PlayOneShot(openPetriDishAudio);
    }

    public void PlayOpenCork()
    {
        audioSource.PlayOneShot(openCorkAudio);
    }

    public void PlaySwitchOn()
    {
        audioSource.PlayOneShot(switchOnAudio);
    }

    public void PlayBrush()
    {
        audioSource.PlayOneShot(brushAudio);
    }

    public void PlayScissors()
    {
        audioSource.PlayOneShot(scissorsAudio);
    }

    public void PlayLadder()
    {
        audioSource.PlayOneShot(ladderAudio);
    }

    public void PlayKnobAudio()
    {
        audioSource.PlayOneShot(knobAudio);
    }

    public void PlayDuck()
    {
        audioSource.PlayOneShot(duckAudio);
    }

    public void PlayLighter()
    {
        audioSource.PlayOneShot(lighterAudio);
    }

    public void PlayFuse()
    {
        audioSource.PlayOneShot(fuseAudio);
    }

    public void PlayFireWorks()
    {
        audioSource.PlayOneShot(fireWorksAudio);
    }

    public void PlayWater()
    {
        audioSource.PlayOneShot(waterAudio);
    }

    public void PlayKajiru()
    {
        audioSource.PlayOneShot(kajiruAudio);
    }

    public void PlayRabbit()
    {
        audioSource.PlayOneShot(rabbitAudio);
    }

    public void PlayMoveTestTubeAudio()
    {
        audioSource.PlayOneShot(moveTestTubeAudio);
    }

    public void PlayOpenDoorAudio()
    {
        audioSource.PlayOneShot(openDoorAudio);
    }

    public void PlayDoNotOpenAudio()
    {
        audioSource.PlayOneShot(doNotOpenAudio);
    }
}
