/*
 * A homing projectile: once given a target, it turns to face that target on every physics step and
 * flies at it with rising speed. On impact it plays sounds, marks the target's Enemy as hit in the
 * head, spawns a blood effect and animates a headshot label. setTargetObject must be called before
 * it moves. It also caches the FPS component of the object named by
 * GameConstants.SelectedWeaponName. After impact it destroys its visible mesh children and pulls
 * its child camera back to frame the target. Two seconds later it re-enables firing on that FPS
 * and reports success, then destroys itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Object = UnityEngine.Object;

public class Bullet : MonoBehaviour
{

    /// <summary>
    /// Starts at 2 and grows by 0.8 after each unpaused physics step, so the tenth step flies at 2
    /// + 9 * 0.8 = 9.2.
    /// </summary>
    float speed = 2;
    Camera cam;
    GameObject targetEnemy;
    /// <summary>
    /// Set once on impact; it stops homing and keeps the raycast path and OnCollisionEnter from
    /// both running the impact.
    /// </summary>
    bool isDestroyMe;
    AudioSource audio_fire;
    AudioClip sound_headHit;
    GameObject headHit;
    /// <summary>
    /// Saved by showCamera and restored in CollisionDetected, so the post-impact pose uses the
    /// rotation held when the camera was shown.
    /// </summary>
    Quaternion bulletPreviousRotation;
    Component[] components;
    int totalComponents;
    FPS player;

    RaycastHit hit;

    // Use this for initialization
    void Start()
    {

        // Assumes child 1 holds the follow camera; showCamera activates children 1 and 2.
        cam = transform.GetChild(1).GetComponent<Camera>();
        sound_headHit= (AudioClip)Resources.Load("Sound/head hit", typeof(AudioClip));
        audio_fire = transform.gameObject.AddComponent<AudioSource>();
        audio_fire.clip = sound_headHit;
        audio_fire.playOnAwake = false;
        audio_fire.Stop();
        audio_fire.loop = false;
        audio_fire.volume = 1f;
        audio_fire.rolloffMode = AudioRolloffMode.Linear;



    }

    // Update is called once per frame
    void FixedUpdate()
    {
        // Nothing moves until setTargetObject has supplied a target.
        if (!isDestroyMe && targetEnemy)
        {
            // Re-aiming every step is what makes the bullet home, since velocity is applied along
            // local z.
            transform.LookAt(targetEnemy.transform);

            if (GameConstants.isGamePaused || GameConstants.isGameOver)
            {
                // Pause or game over stops the bullet; speed also stops growing.
                rigidbody.velocity = transform.TransformDirection(new Vector3(0, 0, 0));
            }
            else
            {
                rigidbody.velocity = transform.TransformDirection(new Vector3(0, 0, speed));
                speed += 0.8f;
                // Impact is also triggered early by a forward ray, so a fast bullet need not wait
                // for a physics contact.
                if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hit))
                {
                    // Truncating to int means any hit closer than 2 units counts, e.g. 1.9 becomes
                    // 1.
                    int distance = (int)hit.distance;
                    if (distance <= 1 && !isDestroyMe)
                    {
                        CollisionDetected();
                    }
                }

            }
        }
    }
    public void showCamera()
    {
        transform.GetChild(2).gameObject.SetActive(true);
        transform.GetChild(1).gameObject.SetActive(true);
        bulletPreviousRotation = transform.rotation;
    }
    public void setTargetObject(GameObject obj)
    {
        targetEnemy = obj;
        player =
            GameObject.Find(GameConstants.SelectedWeaponName).gameObject.GetComponent<FPS>();
    }
    void CollisionDetected()
    {
        isDestroyMe = true;
        // Sound plays when the pref is 0, which is also the default when it is unset.
        if (PlayerPrefs.GetInt(myPlayerPrefs.isSound, 0) == 0)
        {
            audio.PlayOneShot(sound_headHit);
        }
        // Kinematic so physics no longer moves the bullet while the effects play.
        rigidbody.isKinematic = true;
        if (targetEnemy)
        {

            transform.LookAt(targetEnemy.transform);
            // The rotation from LookAt is overwritten, so the Translate that follows backs off 4
            // units along the saved rotation.
            transform.rotation = bulletPreviousRotation;
            transform.Translate(0, 0, -4);
            Enemy e = targetEnemy.transform.root.GetComponent<Enemy>();
            e.isHitInHead = true;
            e.HitMe();

            // The integer Random.Range excludes its maximum, so this picks clip 1 or 2.
            AudioClip sound = (AudioClip)Resources.Load("Sound/EnemyDeathSound" + UnityEngine.Random.Range(1, 3), typeof(AudioClip));
            if (PlayerPrefs.GetInt(myPlayerPrefs.isSound, 0) == 0)
            {
                audio.PlayOneShot(sound);
            }


            GameObject go =
                (GameObject)Instantiate(Resources.Load("Models/BulletImpacts/Resources/effects/impactBlood"),
                    targetEnemy.transform.position, Quaternion.identity);
            go.transform.GetChild(0).GetComponent<ParticleSystem>().playbackSpeed = 0.4f;
            go.transform.LookAt(transform);
            go.particleSystem.Play();
            Destroy(go, 3);
            headHit = GameObject.Find("HeadshotText").gameObject;
            // Fades the label, lifts it 2 units over 3 seconds, then fades it back in.
            iTween.FadeTo(headHit, iTween.Hash("alpha", 0, "amount", 1));
            iTween.MoveTo(headHit, iTween.Hash("delay", 0.1f, "y", headHit.transform.position.y + 2f, "time",3));
            iTween.FadeTo(headHit, iTween.Hash("delay", 0f, "alpha", 1, "amount", 0));
        }

        Destroy(transform.GetChild(2).gameObject);

        foreach (MeshRenderer r in transform.GetComponentsInChildren<MeshRenderer>())
        {
            Destroy(r.gameObject);
        }
        // The coroutine's two-second wait begins now, while the camera is moved back 25 units to
        // watch.
        StartCoroutine(EnableFiring());
        cam.transform.Translate(0, 0, -25);
        if (targetEnemy)
        {
            cam.transform.LookAt(targetEnemy.transform);
        }

    }
    void OnCollisionEnter(Collision collision)
    {
        Debug.Log("COllision Enter ");
        // Only colliders tagged DeerCollider count as hits.
        if (!isDestroyMe && collision.collider.tag == ("DeerCollider"))
        {
            CollisionDetected();
        }
      
    }

    IEnumerator EnableFiring()
    {
        yield return new WaitForSeconds(2f);
        if (player)
        {
            player.SetFireEnable(true);
            
            player.MissionSuccessfull();
        }
        Destroy(transform.gameObject);
    }

}
