using UnityEngine;

/// <summary>
/// The arrow on the bow arm. Shoot sends it in world space along the aim shown by the effect (the
/// arm's angle - 180) until it hits a live enemy or has flown its range, then it hides.
/// </summary>
public class ArrowControl : MonoBehaviour
{
    public float speed = 15;
    public float range = 20;
    public bool isFlying;
    float distance;
    Vector3 direction;
    Vector3 startArrow;
    Vector3 posArrow;
    Vector3 eulerArrow;

    void Awake()
    {
        // Rest pose on the arm, restored by SetArrow.
        posArrow = transform.localPosition;
        eulerArrow = transform.localEulerAngles;
    }

    void Update()
    {
        if (isFlying)
        {
            distance += speed * Time.deltaTime;
            transform.position = startArrow + direction * distance;
            if (distance >= range)
            {
                isFlying = false;
                gameObject.SetActive(false);
            }
        }
    }

    public void Shoot()
    {
        double angle = (transform.parent.eulerAngles.z - 180) * System.Math.PI / 180;
        direction = new Vector3((float)System.Math.Cos(angle), (float)System.Math.Sin(angle));
        startArrow = transform.position;
        distance = 0;
        isFlying = true;
    }

    public void SetArrow()
    {
        isFlying = false;
        transform.localPosition = posArrow;
        transform.localEulerAngles = eulerArrow;
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        EnemyControl enemy = col.GetComponent<EnemyControl>();
        if (!isFlying || enemy == null || enemy.isDie)
        {
            return;
        }
        enemy.Health -= PlayerControl.instance.damageWeapon;
        enemy.healthBar.fillAmount = enemy.Health / enemy.maxHealth;
        isFlying = false;
        gameObject.SetActive(false);
        if (enemy.Health <= 0)
        {
            enemy.DieEnemy();
            Manager.instance.UpdateScore(1);
        }
    }
}
