/*
 * Plays feedback effects for purchases. Coins spawns twelve short-lived pieces at random offsets.
 * The three Partikli methods each start one assigned particle system.
 */
using System;
using UnityEngine;

public class InAppBuy : MonoBehaviour {
  public GameObject coins;
  public GameObject Discharge;
  public GameObject Discharge1;
  public GameObject Discharge2;
  public GameObject atoms;

  public void Coins()
  {
    GameObject t;
    Transform holder = GameObject.Find("MoniHolder").transform;
    // When the child Number's texture name contains Coin, coin objects are placed at absolute
    // world positions under MoniHolder, which then animates, and removed after 2 seconds.
    // Otherwise atom objects appear around this object and are removed after 4 seconds.
    if (transform.FindChild("Number").renderer.material.mainTexture.name.Contains("Coin"))
    {
      for (int i = 0; i < 12; i++)
      {
        t = Instantiate(coins, new Vector3(UnityEngine.Random.Range(-2.7f, 2.7f), UnityEngine.Random.Range(-.5f, .5f), -1), Quaternion.identity) as GameObject;
        t.transform.parent = holder;
        Destroy(t, 2f);
      }
      holder.animation.Play();
    }
    else
    {
      for (int i = 0; i < 12; i++)
      {
        Destroy(Instantiate(atoms, transform.position + new Vector3(UnityEngine.Random.Range(-2.7f, 2.7f), UnityEngine.Random.Range(-.5f, .5f), -1), Quaternion.identity), 4f);
      }
    }

  }
  public void Partikli()
  {
    Discharge.particleSystem.Play();
  }
  public void Partikli1()
  {
    Discharge1.particleSystem.Play();
  }
  public void Partikli2()
  {
    Discharge2.particleSystem.Play();
  }
}
