/*
 * Drives one pooled enemy. SetRandomEnemy calls SetEnemy to reset health, collider, animator and
 * fruit sprite, then places the enemy on the next stair slot taken from ListEnemy. Each Update
 * does three things: a downward raycast checks ground contact, the enemy slides toward its stair's
 * target x during its first second, and one of four behaviours picked at random in SetEnemy runs.
 * A trigger tagged EnemySight only arms the enemy the first time; every later one reverses facing
 * and speed. DieEnemy launches the body, awards experience, and after one second resets and
 * deactivates the object so ListEnemy can hand it out again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EnemyControl : MonoBehaviour
{
    public bool isEnemyNoneWeapon;
    public Sprite[] weaponSprite;
    public SpriteRenderer fruit;
    public SpriteRenderer weaponFruit;


    public GameObject canvasHealth;
    public Image healthBar;

    public GameObject fruice;
    public bool isDie;
    public float movementSpeed;
    public float Health;
    public float maxHealth;
    public RandomEnemy[] randomEnemy;
    public PlayerRender playerRender;
    public SpearControl spearControl;
    public Vector2 addFor;
    private float t;
    private Animator anima;
    public Rigidbody2D rigid;
    public Rigidbody2D myRigid;
    private Vector3 tranEnemy;
    private Vector3 angleEnemy;
    private int stair;
    /// <summary>
    /// Awake reads this property, so playerRender.player must already be set when Awake runs.
    /// </summary>
    private PlayerControl playerControl
    {
        get
        {
            return playerRender.player;
        }
    }
    public float deltaRestartPlayer = 10;
    public LayerMask layer;
    public bool isGrounded;
    public bool isRunning;
    public CapsuleCollider2D capCol2D;
    public bool firstCol;
    public float moveSpeedWalk;
    public bool canWalk;
    private bool isShooting;
    public bool isMoveLeft = true;
    private float timeDelayJump = 0;
    private float timeRandomJump = 3;

    /// <summary>
    /// Behaviour index 0 to 3, chosen in SetEnemy; in Update's switch 0 idles, 1 walks, 2 jumps and
    /// 3 does both.
    /// </summary>
    private int AIEnemy;


    private void Awake()
    { 
        myRigid = GetComponent<Rigidbody2D>();
        anima = GetComponent<Animator>();
        foreach (RandomEnemy item in randomEnemy)
        {
            // The x range is the level box's left and right edges (box x + center x ∓ half width)
            // taken relative to the player's x. For example, player at 2 and a box at 10 with
            // center 0 and width 4 give (6, 10); randomY stays in world coordinates.
            item.randomX = new Vector2(-playerControl.transform.position.x + item.level.transform.position.x + item.level.center.x - item.level.size.x / 2,
           -playerControl.transform.position.x + item.level.transform.position.x + item.level.center.x + item.level.size.x / 2);
            item.randomY = new Vector2(item.level.transform.position.y + item.level.center.y - item.level.size.y / 2, item.level.transform.position.y + item.level.center.y + item.level.size.y / 2);
        }
        // The rigid child's starting local pose is saved so SetEnemy can put back a body that was
        // knocked around on death.
        tranEnemy = rigid.transform.localPosition;
        angleEnemy = rigid.transform.localEulerAngles;


        // These child index paths assume a fixed hierarchy with the health canvas at child 2;
        // reordering children breaks the lookups.
        healthBar = transform.GetChild(2).transform.GetChild(0).transform.GetChild(1).GetComponent<Image>();
        canvasHealth = transform.GetChild(2).gameObject;
    }

    private void Start()
    {
        weaponSprite = new Sprite[Manager.instance.fruit.Length];
        for (int i = 0; i < weaponSprite.Length; i++)
        {
            weaponSprite[i] = Manager.instance.fruit[i];
        }
        fruit = transform.GetChild(1).GetChild(0).gameObject.GetComponent<SpriteRenderer>();
        weaponFruit = transform.GetChild(0).GetChild(4).GetChild(1).GetChild(0).gameObject.GetComponent<SpriteRenderer>();
    }


    private void Update()
    {
        // The clamp keeps at least a tenth of the bar visible, so any lower fillAmount is raised
        // to 0.1 on the next frame.
        healthBar.fillAmount = Mathf.Clamp(healthBar.fillAmount, 0.1f, 1f);
        // The canvas copies the enemy's x scale divided by the 1.3 spawn scale, so it flips with
        // the enemy: 1.3 gives 1 and -1.3 gives -1.
        canvasHealth.transform.localScale = new Vector2(transform.localScale.x / 1.3f, canvasHealth.transform.localScale.y);

        if (isDie == false)
        {
            // The ground test looks for any collider on layer within 2 units straight below the
            // pivot; once dead the test is skipped and isGrounded keeps its last value.
            if (Physics2D.Raycast(transform.position, Vector2.down, 2, layer).collider != null)
            {
                isGrounded = true;
            }
            else
            {
                isGrounded = false;
            }
        }
        if (isRunning)
        {
            canWalk = false;
            SetRunEnemy();
        }
        else
        {
            canWalk = true;
        }

        // For one second after SetEnemy zeroes t, the enemy lerps toward its stair target x with a
        // factor that grows with t, and walking stays blocked until x matches. The last step, with
        // t at or above 1, lands exactly on the target.
        if (t < 1f)
        {
            t += Time.deltaTime;
            transform.position = Vector3.Lerp(transform.position, new Vector3(ListEnemy.instance.targetSpawnEnemy[stair].transform.position.x, transform.position.y, transform.position.z), t);
            canWalk = false;
            if (transform.position.x == ListEnemy.instance.targetSpawnEnemy[stair].transform.position.x)
            {
                canWalk = true;
            }
        }

        switch (AIEnemy)
        {
            case 0:
                break;

            case 1:
                SetWalk();
                break;

            case 2:
                SetJump();
                break;

            case 3:
                SetWalk();
                SetJump();
                break;
        }
    }

    public void SetJump()
    {
        timeDelayJump += Time.deltaTime;
        // The first jump waits 3 seconds. Each later interval is 1, 2 or 3 seconds, because the
        // int overload of Random.Range excludes its maximum.
        if (timeDelayJump >= timeRandomJump && isGrounded)
        {
            timeRandomJump = UnityEngine.Random.Range(1, 4);
            timeDelayJump = 0;
            myRigid.AddForce(new Vector2(0,350));
        }
    }

    public void SetWalk()
    {
        // Walking needs both the spawn slide and running to be over, and must be outside the 0.5
        // second attack window.
        if (canWalk == true && isShooting == false)
        {

            // After the first sight trigger, the enemy turns around at 0.8 units either side of
            // the target of the most recently issued stair (numStair - 1).
            if (firstCol == true)
            {
                if (transform.position.x > ListEnemy.instance.targetSpawnEnemy[ListEnemy.instance.numStair - 1].transform.position.x + .8f)
                {
                    isMoveLeft = true;
                    Debug.Log("max enemy x");
                }
                else
                if (transform.position.x < ListEnemy.instance.targetSpawnEnemy[ListEnemy.instance.numStair - 1].transform.position.x -.8f)
                {
                    isMoveLeft = false;
                    Debug.Log(" min enemy x ");
                }
            }

            if (isMoveLeft)
            {
                transform.Translate(new Vector3(-1 * Time.deltaTime * moveSpeedWalk, 0));
            }
            else
            {
                transform.Translate(new Vector3(1 * Time.deltaTime * moveSpeedWalk, 0));
            }

        }
    }

    public void SetEnemy()
    {
       
        weaponSprite = new Sprite[Manager.instance.fruit.Length];
        for (int i = 0; i < weaponSprite.Length; i++)
        {
            weaponSprite[i] = Manager.instance.fruit[i];
        }
        fruit = transform.GetChild(1).GetChild(0).gameObject.GetComponent<SpriteRenderer>();
        weaponFruit = transform.GetChild(0).GetChild(4).GetChild(1).GetChild(0).gameObject.GetComponent<SpriteRenderer>();

        // Starting health comes from the saved level: level 7 falls in the up-to-10 band and gets
        // 6, a missing key reads as 0 and gives 1, and 76 to 120 all give 100. Above 120 no branch
        // matches and Health keeps its previous value.
        int levelMax = PlayerPrefs.GetInt("level");
        if (levelMax <= 3)
        {
            Health = 1;
        }
        else if (levelMax <= 6)
        {
            Health = 3;
        }
        else if (levelMax <= 10)
        {
            Health = 6;
        }
        else if (levelMax <= 15)
        {
            Health = 8;
        }
        else if (levelMax <= 20)
        {
            Health = 12;
        }
        else if (levelMax <= 25)
        {
            Health = 18;
        }
        else if (levelMax <= 30)
        {
            Health = 22;
        }
        else if (levelMax <= 35)
        {
            Health = 30;
        }
        else if (levelMax <= 40)
        {
            Health = 35;
        }
        else if (levelMax <= 45)
        {
            Health = 40;
        }
        else if (levelMax <= 50)
        {
            Health = 45;
        }
        else if (levelMax <= 55)
        {
            Health = 50;
        }
        else if (levelMax <= 60)
        {
            Health = 60;
        }
        else if (levelMax <= 65)
        {
            Health = 70;
        }
        else if (levelMax <= 70)
        {
            Health = 80;
        }
        else if (levelMax <= 75)
        {
            Health = 90;
        }
        else if (levelMax <= 80)
        {
            Health = 100;
        }
        else if (levelMax <= 85)
        {
            Health = 100;
        }
        else if (levelMax <= 90)
        {
            Health = 100;
        }
        else if (levelMax <= 95)
        {
            Health = 100;
        }
        else if (levelMax <= 100)
        {
            Health = 100;
        }
        else if (levelMax <= 110)
        {
            Health = 100;
        }
        else if (levelMax <= 120)
        {
            Health = 100;
        }

        maxHealth = Health;
        // These steps undo what DieEnemy changed: they make the collider solid again, clear the
        // death flag and animation, and restore the rigid child pose.
        capCol2D.isTrigger = false;
        isDie = false;
        rigid.transform.localPosition = tranEnemy;
        rigid.transform.localEulerAngles = angleEnemy;
        spearControl.SetSpear();
        fruice.SetActive(true);
        firstCol = false;
        anima.enabled = true;
        anima.SetBool("death", false);
        anima.SetBool("attack", false);
        // Zeroing t restarts the one-second slide in Update, and speed returns to 80 so
        // SetRandomEnemy can apply its sign.
        t = 0;
        movementSpeed = 80;
        transform.rotation = Quaternion.identity;
        if (isEnemyNoneWeapon == true)
        {
            // Only weaponless enemies get a random fruit, and the same sprite goes on both
            // renderers.
            int rand = UnityEngine.Random.Range(0, weaponSprite.Length);
            fruit.sprite = weaponSprite[rand];
            weaponFruit.sprite = weaponSprite[rand];
        }

        // This yields 0 to 3, one value for each case of Update's switch.
        AIEnemy = UnityEngine.Random.Range(0, 4);
    }

    public void SetRandomEnemy()
    {
        // SetEnemy must run first because it resets movementSpeed to 80, which the sign step at
        // the end relies on.
        SetEnemy();

        if (healthBar == null)
        {
            healthBar = transform.GetChild(2).transform.GetChild(0).transform.GetChild(1).GetComponent<Image>();
        }
        if (canvasHealth == null)
        {
            canvasHealth = transform.GetChild(2).gameObject;
        }
        healthBar.fillAmount = 1;
        canvasHealth.SetActive(true);

        // The enemy claims the next stair index and advances the shared counter, so consecutive
        // spawns take slots 0, 1, 2 and so on; listCurrentPos must hold an entry at that index.
        stair = ListEnemy.instance.numStair;
        transform.rotation = Quaternion.identity;
        transform.position = ListEnemy.instance.listCurrentPos[stair].transform.position;
        ListEnemy.instance.numStair++;

        int n = stair % 2;
        // Odd stairs get a positive x scale and even stairs a negative one.
        if (n == 1)
        {
            transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
        }
        else
        {
            transform.localScale = new Vector3(-1.3f, 1.3f, 1.3f);
        }

        // The speed sign opposes the scale: 1.3 gives 80 × (1.3 / 1.3) × -1 = -80, and -1.3 gives
        // +80.
        movementSpeed *= transform.localScale.x / 1.3f * -1;
    }

    public void DieEnemy()
    {
        SoundEffectManager.instance.SoundEffect();
        isDie = true;
        anima.SetBool("death", true);
        capCol2D.isTrigger = true;
        canvasHealth.SetActive(false);
        // The knock-back x is 15 times the negated speed, so a speed of -80 pushes +1200 sideways
        // together with 2000 upward.
        addFor = new Vector2(15 * -movementSpeed, 2000);
        myRigid.AddForce(addFor);
        Manager.instance.UpdateExp();
        // After one second the enemy is reset and deactivated, which makes it available again to
        // ListEnemy.GetEnemy.
        StartCoroutine(delaySetEnemy());
    }


    public void AtTack()
    {
        // The fruice object is hidden and walking paused for 0.5 seconds; the attack bool stays
        // true until SetEnemy clears it.
        StartCoroutine(ControlActiveFruice());
        spearControl.Shoot();
        anima.SetBool("attack", true);
    }


    IEnumerator ControlActiveFruice()
    {
        fruice.SetActive(false);
        isShooting = true;
        yield return new WaitForSeconds(0.5f);
        fruice.SetActive(true);
        isShooting = false;
    }


    IEnumerator delaySetEnemy()
    {
        yield return new WaitForSeconds(1);
        SetEnemy();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Each frame this pushes along movementSpeed, twice when grounded, or once plus a 100 downward
    /// force when airborne; horizontal velocity is then clamped to ±25.
    /// </summary>
    public void SetRunEnemy()
    {
        Debug.Log(" set rune ");

        myRigid.AddForce(new Vector2(movementSpeed, 0));
        if (isGrounded)
        {
            myRigid.AddForce(new Vector2(movementSpeed, 0));
            Debug.Log(" da add force");
        }
        else
        {
            myRigid.AddForce(new Vector2(0, -100));
        }
        myRigid.velocity = new Vector2(Mathf.Clamp(myRigid.velocity.x, -25, 25), myRigid.velocity.y);
    }



    /// <summary>
    /// Only EnemySight triggers count. The first one just sets firstCol, which also turns on
    /// SetWalk's bounds; each later one reverses speed, zeroes velocity, mirrors the x scale and
    /// stops running.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "EnemySight")
        {
            if (firstCol == true)
            {
                movementSpeed *= -1;
                myRigid.velocity = Vector2.zero;
                Vector3 vector3 = transform.localScale;
                vector3.x *= -1;
                transform.localScale = vector3;

                Debug.Log(" doi hung enemy ");
                isRunning = false;
            }
            else
            {
                firstCol = true;
            }
        }
    }
}
