/*
 * Lowers the player's health by a fixed amount on each Decrease_Health call and scales a bar's x
 * to the remaining fraction. Once that x is zero or below, a loss is recorded two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HealthPlayer : MonoBehaviour
{
    private GameObject enn;
    public float cur_hhealth;
    public float Max_health = 100f;
    public float healthDamaageReq;
    public GameObject Healthbarr;
    void Start()
    {
        cur_hhealth = Max_health;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Decrease_Health()
    {
        cur_hhealth = cur_hhealth - healthDamaageReq;
        // With Max_health 100 and 80 left, the bar's x scale becomes 0.8.
        float calc_health = cur_hhealth / Max_health;
        SeetHealthbar(calc_health);
        if(Healthbarr.transform.localScale.x==0 || Healthbarr.transform.localScale.x < 0)
        {
            StartCoroutine("wait");
        }
    }
    public void SeetHealthbar(float health)
    {
      // Once the bar's x scale is exactly zero, it is never changed again.
      if(Healthbarr.transform.localScale.x!=0)
        {
            Healthbarr.transform.localScale = new Vector3(health, Healthbarr.transform.localScale.y, Healthbarr.transform.localScale.z);

        }
        
    }

 IEnumerator wait()
      {
            yield return new WaitForSeconds(2f);
            PlayerPrefs.SetString("gameover", "lose");
            GameObject.Find("UIcontroller").GetComponent<UITriger>().flag = true;

        }
}
