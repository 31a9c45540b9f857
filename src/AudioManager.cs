/*
 * Keeps one audio object alive across scene loads. It owns the music and sound-effect sources,
 * switches between menu and gameplay music, and applies the stored mute setting. Awake keeps the
 * first instance and destroys later copies, so other code reaches it through the static instance.
 * MuteUnmuteAudio touches only the sources assigned here, while the three gameplay mute methods
 * sweep every AudioSource in the loaded scenes. freeCoinSoundIndex lets callers overlap coin
 * sounds by picking an idle source from the coin pool.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AudioManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to wake, and it stays set because that object is never destroyed
    /// on scene loads.
    /// </summary>
    public static AudioManager instance;

    [Header("STK")]
    public AudioSource gameplayMusic;
    public AudioSource mainMenuMusic;

    [Header("SFX")]
    public AudioSource button;
    public AudioSource bird;
    public AudioSource bird1;
    public AudioSource slide_kick;
    /// <summary>
    /// Pool of coin sources so that several pickups can sound at once; see freeCoinSoundIndex.
    /// </summary>
    public AudioSource[] coin;
    public AudioSource game_over;
    public AudioSource kick;
    public AudioSource bullet;
    public AudioSource life_taken;
    public AudioSource man_jump;
    public AudioSource female_jump;
    public AudioSource enemy_die_bullet;
    public AudioSource slide;
    public AudioSource wind;
    public AudioSource hero_hit;
    public AudioSource bag_blast;
    public AudioSource rope_swing;
    public AudioSource jewel_shine;
    public AudioSource laser;
    public AudioSource barrier_blast;
    public AudioSource multiplier;
    public AudioSource life;

    public AudioSource coins_bag;
    public AudioSource super_run;
    public AudioSource magnet;
    public AudioSource bomb;
    public AudioSource powerup_laser;
    public AudioSource bell;
    public AudioSource power_taken;
    void Awake()
    {

        // The first instance applies the mute setting to its own sources, registers itself and
        // survives scene changes. Any later copy, such as one in a reloaded scene, destroys its
        // whole game object, so only one set of sources exists.
        if (AudioManager.instance == null)
        {
            MuteUnmuteAudio();
            instance = this;
            DontDestroyOnLoad(instance.transform.gameObject);
        }
        else
        {
            Destroy(gameObject);
        }

    }


    // Use this for initialization
    void Start()
    {

        string activeScene = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;



        // Music starts only after ScoresDemo.loginFunctionCalled is set. On the home screen the
        // menu track plays; otherwise the gameplay track plays, followed by MuteGamePlay, so a
        // Game.musicMuted value of 1 silences it at once.
        if (Game.isHomeScreenVisible)
        {
            if (ScoresDemo.loginFunctionCalled)
            {
                PlayMainMenuSTK();
            }
        }
        else if (!Game.isHomeScreenVisible && ScoresDemo.loginFunctionCalled)
        {
            PlayGameplaySTK();
            MuteGamePlay();
        }

    }


    internal void PlayGameplaySTK()
    {
        gameplayMusic.gameObject.SetActive(true);
            gameplayMusic.Play();
            mainMenuMusic.gameObject.SetActive(false);

            wind.gameObject.SetActive(true);

            /// This below code is necessary as helps in stoppping the previous looser play
            if (game_over.isPlaying)
            {
                game_over.Stop();
            }

            wind.Play();
    }
    internal void PlayMainMenuSTK()
    {
             gameplayMusic.gameObject.SetActive(false);
             mainMenuMusic.gameObject.SetActive(true);
            // Play is skipped when the track is already playing, so returning to the menu does not
            // restart it from the beginning.
            if (!mainMenuMusic.isPlaying)
            {
                mainMenuMusic.Play();
            }
    }
    internal void StopMainMenuSTK()
    {
        mainMenuMusic.gameObject.SetActive(false);
    }
    internal void StopGameplaySTK()
    {
        gameplayMusic.gameObject.SetActive(false);
        mainMenuMusic.gameObject.SetActive(false);

        wind.gameObject.SetActive(false);
    }

    internal void PlayGameOverTimeUp()
    {
        gameplayMusic.gameObject.SetActive(false);
        // The bird source starts after a delay equal to the bullet clip's length in seconds.
        bird.PlayDelayed(bullet.clip.length);
    }

    internal void MuteUnmuteAudio()
    {
        // Every listed source is muted unless Game.musicMuted is 1; with a value of 1, all of them
        // are unmuted.
        bool mute = !(Game.musicMuted == 1);

        button.mute = mute;
        bullet.mute = mute;
        female_jump.mute = mute;
        enemy_die_bullet.mute = mute;
        slide.mute = mute;
        bird.mute = mute;
        wind.mute = mute;
        gameplayMusic.mute = mute;
        mainMenuMusic.mute = mute;
        life_taken.mute = mute;
        man_jump.mute = mute;
        kick.mute = mute;
        slide_kick.mute = mute;
        for (int i = 0; i < coin.Length; i++)
        {
            coin[i].mute = mute;
        }

        game_over.mute = mute;
        bird1.mute = mute;
       
        hero_hit.mute = mute;
        bag_blast.mute = mute;
        rope_swing.mute = mute;
        jewel_shine.mute = mute;
        laser.mute = mute;
        barrier_blast.mute = mute;
        multiplier.mute = mute;
        life.mute = mute;

        coins_bag.mute = mute;
        super_run.mute = mute;
        magnet.mute = mute;
        bomb.mute = mute;
        powerup_laser.mute = mute;
        bell.mute = mute;
        power_taken.mute = mute;
    }
    internal void MuteGamePlayWhenAudioIsStopped()
    {
        bool mute = !(Game.musicMuted == 1);
            // Unlike MuteUnmuteAudio, this reaches every AudioSource in the loaded scenes,
            // including ones this manager does not hold. It uses the same rule: muted unless
            // Game.musicMuted is 1.
            AudioSource[] sources = GameObject.FindObjectsOfType<AudioSource>();
            foreach (AudioSource a in sources)
            {
                a.mute = mute;
            }
    }
    internal void MuteGamePlay()
    {
        // Acts only when Game.musicMuted is 1, and then mutes every AudioSource found; any other
        // value leaves all sources unchanged.
        bool mute = Game.musicMuted == 1;
        if (!mute)
        {
            return;
        }
            AudioSource[] sources = GameObject.FindObjectsOfType<AudioSource>();
            foreach (AudioSource a in sources)
            {
                a.mute = mute;
            }
    }
    internal void UnmuteMuteGamePlay()
    {
        // Uses the same gate as MuteGamePlay: only when Game.musicMuted is 1 does it unmute every
        // AudioSource found.
        bool unmute = Game.musicMuted == 1;
        if (!unmute)
        {
            return;
        }
        AudioSource[] sources = GameObject.FindObjectsOfType<AudioSource>();
        foreach (AudioSource a in sources)
        {
            a.mute = false;
        }

    }


    /// <summary>
    /// Scans from index 0 and returns the first coin source that is not playing. It returns -1 when
    /// the pool is empty or every source is busy, so callers must check the result before indexing.
    /// </summary>
    public int freeCoinSoundIndex()
    {
        for (int i = 0; i < coin.Length; i++)
        {
            if (!coin[i].isPlaying)
            {
                return i;
            }
        }

        return -1;
    }
}
