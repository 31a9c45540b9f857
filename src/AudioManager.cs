using UnityEngine;
using UnityEngine.SceneManagement;

public class AudioManager : MonoBehaviour
{
    public static AudioManager instance;

    [Header("STK")]
    public AudioSource gameplayMusic;
    public AudioSource mainMenuMusic;

    [Header("SFX")]
    public AudioSource button;
    public AudioSource bird;
    public AudioSource bird1;
    public AudioSource slide_kick;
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
        bird.PlayDelayed(bullet.clip.length);
    }

    internal void MuteUnmuteAudio()
    {
        bool dd = !(Game.musicMuted == 1);

        button.mute = dd;
        bullet.mute = dd;
        female_jump.mute = dd;
        enemy_die_bullet.mute = dd;
        slide.mute = dd;
        bird.mute = dd;
        wind.mute = dd;
        gameplayMusic.mute = dd;
        mainMenuMusic.mute = dd;
        life_taken.mute = dd;
        man_jump.mute = dd;
        kick.mute = dd;
        slide_kick.mute = dd;
        for (int i = 0; i < coin.Length; i++)
        {
            coin[i].mute = dd;
        }

        game_over.mute = dd;
        bird1.mute = dd;
       
        hero_hit.mute = dd;
        bag_blast.mute = dd;
        rope_swing.mute = dd;
        jewel_shine.mute = dd;
        laser.mute = dd;
        barrier_blast.mute = dd;
        multiplier.mute = dd;
        life.mute = dd;

        coins_bag.mute = dd;
        super_run.mute = dd;
        magnet.mute = dd;
        bomb.mute = dd;
        powerup_laser.mute = dd;
        bell.mute = dd;
        power_taken.mute = dd;
    }
    internal void MuteGamePlayWhenAudioIsStopped()
    {
        bool dd = !(Game.musicMuted == 1);
            AudioSource[] aaa = GameObject.FindObjectsOfType<AudioSource>();
            foreach (AudioSource a in aaa)
            {
                a.mute = dd;
            }
    }
    internal void MuteGamePlay()
    {
        bool dd = Game.musicMuted == 1;
        if (!dd)
        {
            return;
        }
            AudioSource[] aaa = GameObject.FindObjectsOfType<AudioSource>();
            foreach (AudioSource a in aaa)
            {
                a.mute = dd;
            }
    }
    internal void UnmuteMuteGamePlay()
    {
        bool dd = Game.musicMuted == 1;
        if (!dd)
        {
            return;
        }
        AudioSource[] aaa = GameObject.FindObjectsOfType<AudioSource>();
        foreach (AudioSource a in aaa)
        {
            a.mute = false;
        }

    }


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
