/*
 * Tracks coins, level, experience, score and best score, keeping them in PlayerPrefs and showing
 * them in UI texts and a fill image. It also switches background music on and off. Start loads the
 * saved values, and Update re-reads the coins every frame, so changes other scripts save to
 * PlayerPrefs appear. UpdateExp grants experience and 4 coins, raises the level at 100 experience,
 * recolours FillterPanel and may show a screenshot panel. UpdateScore raises the score and saves a
 * new best.
 */
using UnityEngine;
using UnityEngine.UI;

public class Manager : MonoBehaviour
{
    public Sprite[] fruit;
    public static Manager instance;

    public bool isBgMusic = true;
    /// <summary>
    /// Experience within the current level, on a 0–100 scale, and the fill image shows this divided
    /// by 100.
    /// </summary>
    public float _expLevel;
    public int _level;
    public Text _levelText;
    public Image _levelValue;

    public int coin;
    public Text _coinText;

    public int bestScore;
    public int score;
    public Text scoreText;
    public Text newText;
    public Text hightScoreText;
    public Text levelCompleteText;
    private AudioSource audioSource;

    public GameObject btnOffBgMusic, btnOnBgMusic;

    public Sprite[] screenShots;
    public Image sreenShotImage;
    public GameObject screenShoot;

    void Awake()
    {
        // Other scripts reach this object through the static instance, and whichever Manager runs
        // Awake last becomes it.
        instance = this;
        audioSource = GetComponent<AudioSource>();
        Application.targetFrameRate = 60;
    }

    // Use this for initialization
    void Start()
    {
        coin = PlayerPrefs.GetInt("coin");
        _coinText.text  = coin.ToString();

        _level= PlayerPrefs.GetInt("level");
        _expLevel = PlayerPrefs.GetFloat("expLevel");
        // For example, 75 experience gives a fill of 0.75.
        _levelValue.fillAmount = _expLevel / 100;
        _levelText.text = "Level "+ _level;

        bestScore = PlayerPrefs.GetInt("bestscore");
        levelCompleteText.text="LEVEL "+_level;

        scoreText.text = score.ToString();
        hightScoreText.text = bestScore.ToString();


        // A stored 0, which is also the value when the key is unset, means music on, and 1 means
        // off.
        if (PlayerPrefs.GetInt("bgmusic") == 0)
        {
            btnOnBgMusic.SetActive(true);
            btnOffBgMusic.SetActive(false);
            audioSource.Play();
            isBgMusic = true;
        }
        else
        {
            isBgMusic = false;
            btnOffBgMusic.SetActive(true);
            btnOnBgMusic.SetActive(false);
            audioSource.Stop();
        }


    }

    void Update()
    {
        // Reloading each frame shows coins saved by other scripts, but it also overwrites any
        // change made to the field without saving it.
        coin = PlayerPrefs.GetInt("coin");
        _coinText.text = coin.ToString();
    }
    public void UpdateExp()
    {
        // Every band below level 90 adds 25, so a level takes four calls, and at level 90 or above
        // no experience is added, though coins still are.
        int level = instance._level;
        if (level < 10)
        {
            _expLevel += 25;
        }
        else if (level < 20)
        {
            _expLevel += 25;
        }
        else if (level < 30)
        {
            _expLevel += 25;
        }
        else if (level < 40)
        {
            _expLevel += 25;
        }
        else if (level < 50)
        {
            _expLevel += 25;
        }
        else if (level < 60)
        {
            _expLevel += 25;
        }
        else if (level < 70)
        {
            _expLevel += 25;
        }
        else if (level < 80)
        {
            _expLevel += 25;
        }
        else if (level < 90)
        {
            _expLevel += 25;
        }

        coin += 4;
        _coinText.text = coin.ToString();
        PlayerPrefs.SetInt("coin", coin);

        PlayerPrefs.SetFloat("expLevel", _expLevel);

        _levelValue.fillAmount = _expLevel / 100;

        // For example, 75 plus 25 reaches 100, so experience resets to 0 and the level goes up by
        // one.
        if (_expLevel >= 100)
        {
            _expLevel = 0;
            _levelValue.fillAmount = _expLevel;

            PlayerPrefs.SetFloat("expLevel", _expLevel);
            _level++;
            _levelText.text = "Level " + _level;

            // Random mau cho Fillter panel
            FillterPanel.instance.RandomColorFillterPanel();
            PlayerPrefs.SetInt("level", _level);

            // Only levels 5, 20, 30, 40, 60 and 100 show the panel.
            ScreenShoot(_level);
        }
        levelCompleteText.text="LEVEL "+_level;
    }

    public void UpdateScore(int s)
    {
        score += s;
        scoreText.text = score.ToString();

        // The new best is saved at once, and newText is switched on only here.
        if (bestScore < score)
        {
            bestScore = score;
            newText.gameObject.SetActive(true);
            hightScoreText.text = bestScore.ToString();

            PlayerPrefs.SetInt("bestscore",bestScore);
        }
    }


    public void OnClickBgMusic()
    {
        // The choice is stored so that Start restores it on the next run.
        isBgMusic = !isBgMusic;
        if (isBgMusic)
        {
            PlayerPrefs.SetInt("bgmusic", 0);
            btnOnBgMusic.SetActive(true);
            btnOffBgMusic.SetActive(false);
            audioSource.Play();
        }
        else
        {
            PlayerPrefs.SetInt("bgmusic", 1);
            btnOffBgMusic.SetActive(true);
            btnOnBgMusic.SetActive(false);
            audioSource.Stop();
        }
    }

    /// <summary>
    /// screenShots needs at least six sprites, with indices 0 to 5 for levels 5, 20, 30, 40, 60 and
    /// 100, and any other level does nothing.
    /// </summary>
    private void ScreenShoot(int num)
    {
        if(num==5)
        {
            screenShoot.SetActive(true);
            sreenShotImage.sprite = screenShots[0];
        }
        else if(num==20)
        {
            screenShoot.SetActive(true);
            sreenShotImage.sprite = screenShots[1];
        }
        else if(num==30)
        {
            screenShoot.SetActive(true);
            sreenShotImage.sprite = screenShots[2];
        }
        else if(num==40)
        {
            screenShoot.SetActive(true);
            sreenShotImage.sprite = screenShots[3];
        }
        else if(num==60)
        {
            screenShoot.SetActive(true);
            sreenShotImage.sprite = screenShots[4];
        }
        else if(num==100)
        {
            screenShoot.SetActive(true);
            sreenShotImage.sprite = screenShots[5];
        }
    }

 
}
