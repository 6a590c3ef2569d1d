/*
 * Places a piece on the gomori(Clone) object, offset 3*ban on Y, and runs it through states held
 * in keitai. Most state changes follow the keitai read from gomori's teki_gomorisc each frame: 10
 * arms the piece and starts timed shots, 11 starts a roll that streams lazak objects, and 15 sends
 * it drifting off as state 16. Shots on layers syotto_a and syotto_b lower life in OnTriggerEnter.
 * Update then sees life at or below zero, adds 5000 to score, raises gomori's kazu and plays a
 * timed explosion that ends with an item drop.
 */
using UnityEngine;

public class Tken : MonoBehaviour
{
    public GameObject G_ken;
    public GameObject tamab;
    public GameObject lazak;
    public GameObject bakuA;
    public GameObject item;
    public int ban;
    public int life;
    public AudioClip otoa;
    public AudioClip otolaza;
    public AudioClip ototama;
    AudioSource audioSource;
    GameObject gamen;
    GameObject siro;
    GameObject gomori;
    int damea = 3;
    int dameb = 2;
    /// <summary>
    /// keitai is the state picked by the switch in Update. t and ta are frame counters inside a
    /// state, tdame counts frames since a hit tint, and rollz is the Z roll in degrees used by
    /// state 11.
    /// </summary>
    int keitai;
    int t;
    int ta;
    int tdame;
    float rollz;

    void Start()
    {
        audioSource = gameObject.GetComponent<AudioSource>();
        gamen = GameObject.Find("gamen");
        siro = GameObject.Find("siro");
        // Looked up only once here, so gomori(Clone) has to exist before this starts; Update reads
        // it every frame.
        gomori = GameObject.Find("gomori(Clone)");

        if (ban == -1)
        {
            // The piece with ban -1 is turned 180 degrees about X, so it is mirrored against the
            // piece with ban 1.
            GetComponent<Transform>().localRotation = Quaternion.Euler(new Vector3(180f, 0f, 0f));
        }
    }

    void Update()
    {

        // Read once per frame, so a change gomori makes after this point shows up on the next
        // frame.
        int gomorikeitai = gomori.GetComponent<teki_gomorisc>().keitai;
        Vector3 gomoripo = gomori.transform.position;

        if (keitai <= 15)
        {
            // States up to 15 (0, 10 and 11) pin the piece to gomori; with gomori at y 2 and ban
            // -1 it sits at y -1. States 16 and 100 stop following so their own movement takes
            // over.
            GetComponent<Transform>().localPosition
                = new Vector3(gomoripo.x, gomoripo.y + 3*ban, gomoripo.z);
        }

        switch (keitai)
        {
            case 10:
                // たまを撃つ
                ta++;
                // ta grows by one per frame and the shot fires when it reaches 81, then restarts,
                // so one bullet comes every 81 frames.
                if (ta > 80)
                {
                    audioSource.PlayOneShot(ototama);
                    // Spawned 2 units to the left and turned 180 degrees about Z, matching the
                    // kaku of 180 given to tamaasc.
                    GameObject tama = (GameObject)Instantiate(
                        tamab, transform.position + new Vector3(-2f, 0f, 0f),
                        Quaternion.Euler(0, 0, 180));
                    tama.GetComponent<tamaasc>().speed = .1f;
                    tama.GetComponent<tamaasc>().kk = 0.005f;
                    tama.GetComponent<tamaasc>().kaku = 180;
                    ta = 0;
                }

                if (gomorikeitai == 11) //再召喚指令を受けた
                {
                    // Counters and roll are cleared so state 11 starts its timeline from t 1 with
                    // no leftover roll.
                    t = 0;
                    ta = 0;
                    rollz = 0;
                    keitai = 11;
                }

                // 残機が0になって消滅
                if (life <= 0)
                {
                    // On death, t restarts for the explosion timeline of state 100, and the
                    // collider is turned off so no further hits land.
                    t = 0;

                    // 数減らす
                    if (gomorikeitai <= 15)
                    {
                        // kazu on gomori is raised only while gomori is at 15 or below.
                        gomori.GetComponent<teki_gomorisc>().kazu += 1;
                    }

                    GetComponent<BoxCollider>().enabled = false;
                    G_ken.GetComponent<MeshRenderer>().material.color = new Color(5, 3, 3, 1f);
                    gamen.GetComponent<canvassc>().score += 5000;
                    keitai = 100;
                }

                // 戰法俵が単発で飛んで行ったとき
                if (gomorikeitai == 15)
                {
                    // This is checked after the death branch, so if both hold on the same frame
                    // the piece ends in 16 with the 5000 already added and no explosion.
                    t = 0;

                    GetComponent<BoxCollider>().enabled = false;
                    G_ken.GetComponent<MeshRenderer>().material.color = new Color(5, 3, 3, 1f);

                    keitai = 16;
                }

                break;
            // ラザグレネード系
            case 11:
                // State 11 timeline by t: roll out over frames 1 to 29, sound at 50, lazak objects
                // from 51 to 269, roll back until 289, ease to zero from 301 to 329, and return to
                // state 10 at 330.
                t++;

                if (50 < t && t < 270)
                {
                    ta++;
                    if (ta > 1)
                    {
                        ta = 0;
                        // ta cycles 1, 2, so one lazak is spawned every second frame, on t 52 to
                        // 268, which makes 109 in all.
                        GameObject tama = (GameObject)Instantiate(
                            lazak, transform.position, Quaternion.identity);
                        // Parented to this piece so the stream moves and turns with it and is
                        // removed when the piece is destroyed.
                        tama.transform.parent = transform;
                        tama.GetComponent<tamaasc>().speed = -.4f;
                    }
                }

                if (t < 30)
                {
                    // 29 frames at -2*ban give -58*ban degrees; the 0.5*ban steps over frames 51
                    // to 289 add 119.5*ban, leaving 61.5*ban.
                    rollz += -2f * ban;
                }

                if (t == 50)
                {
                    audioSource.PlayOneShot(otolaza);
                    siro.GetComponent<sirosc>().patan = 1;
                }

                if (50 < t && t < 290)
                {
                    rollz += 0.5f * ban;
                }

                if (300 < t && t < 330)
                {
                    // Each frame removes 1/15 of what remains, so 61.5 shrinks to about 8.3 over
                    // 29 frames before the snap to 0 at t 330.
                    rollz += (0 - rollz) / 15;
                }

                if (t >= 330)
                {
                    t = 0;
                    rollz = 0;
                    keitai = 10;
                }

                // The roll turns the piece after the flip from Start, which the lower piece (ban -1) keeps.
                GetComponent<Transform>().localRotation = Quaternion.Euler(new Vector3(0f, 0f, rollz))
                    * Quaternion.Euler(new Vector3(ban == -1 ? 180f : 0f, 0f, 0f));

                if (life <= 0)
                {
                    // Same death and state-15 handling as in state 10, so the piece can die or
                    // leave in the middle of the sequence.
                    t = 0;

                    // 数減らす
                    if (gomorikeitai <= 15)
                    {
                        gomori.GetComponent<teki_gomorisc>().kazu += 1;
                    }

                    GetComponent<BoxCollider>().enabled = false;
                    G_ken.GetComponent<MeshRenderer>().material.color = new Color(5, 3, 3, 1f);
                    gamen.GetComponent<canvassc>().score += 5000;
                    keitai = 100;
                }

                // 戰法俵が単発で飛んで行ったとき
                if (gomorikeitai == 15)
                {
                    t = 0;

                    GetComponent<BoxCollider>().enabled = false;
                    G_ken.GetComponent<MeshRenderer>().material.color = new Color(5, 3, 3, 1f);

                    keitai = 16;
                }

                break;
            
            case 0:
                GetComponent<Transform>().localPosition
                    = new Vector3(gomoripo.x, gomoripo.y + 3 * ban, gomoripo.z);
                if (gomorikeitai == 10)
                {
                    // The collider is enabled only once gomori reports 10, so no shot can register
                    // before that.
                    GetComponent<BoxCollider>().enabled = true;
                    keitai = 10;
                }
                break;


            // 戰法配発動中の踏み込み
            case 16:
                // Translate works in local space, so with no roll left from state 11 the piece
                // flipped for ban -1 moves down while the other moves up, both to the right.
                transform.Translate(.05f, .04f, 0);
                t++;
                if (t > 110)
                {
                    // Removed after 111 frames, with no explosion or item.
                    Destroy(this.gameObject);
                }
                break;

            // 消滅するとき
            case 100:
                // The spin is scaled by ban so the two pieces tumble in mirrored directions.
                transform.Rotate(1f*ban, 0.65f*ban, 0.7f*ban);

                // ボンバー　きのこ
                t++;
                if (t == 2)
                {
                    // Three bursts at t 2, 32 and 62, each at its own offset; at t 66 the item
                    // drops and the piece is destroyed.
                    Instantiate(
                        bakuA, transform.position + new Vector3(1.0f, 0.5f, 0f),
                        Quaternion.identity);
                }

                if (t == 32)
                {
                    Instantiate(
                        bakuA, transform.position + new Vector3(-1.0f, -1.5f, 0f),
                        Quaternion.identity);
                }

                if (t == 62)
                {
                    Instantiate(
                        bakuA, transform.position + new Vector3(0f, 0f, 0f),
                        Quaternion.identity);
                }

                if (t > 65)
                {
                    Instantiate(
                        item, transform.position, Quaternion.identity);
                    Object.Destroy(this.gameObject);
                }
                break;
        }

        // 被弾時カラー変更
        if (tdame >= 1 && keitai < 100)
        {
            // A hit sets tdame to 1 and it counts up here; once above 4 the tint goes back to
            // white. States 100 and up skip this, so the death colour stays.
            tdame++;
            if (tdame > 4)
            {
                // In state 16 the restore is skipped, so the colour set on leaving stays.
                if (keitai != 16)
                {
                    G_ken.GetComponent<MeshRenderer>().material.color = Color.white;
                    tdame = 0;
                }
            }
        }





        // 敵撃破
        if (gamen.GetComponent<canvassc>().tekikesi == true)
        {
            // tekikesi on the canvas removes the piece in any state, without score or explosion.
            Destroy(this.gameObject);
        }
    }
    void OnTriggerEnter(Collider syoa)
    {
        // Both layer numbers are looked up on every contact; a contact on any other layer changes
        // nothing.
        int layerNumSyot_a = LayerMask.NameToLayer("syotto_a");
        int layerNumSyot_b = LayerMask.NameToLayer("syotto_b");

        if (syoa.gameObject.layer == layerNumSyot_a)
        {
            audioSource.PlayOneShot(otoa);
            // A syotto_a shot costs 3 life and a syotto_b shot costs 2. Life can drop below zero,
            // and the death checks treat any value at or below zero alike.
            life -= damea;
            G_ken.GetComponent<MeshRenderer>().material.color = new Color(1f, 0.75f, 0.75f, 1f);
            tdame = 1;
        }

        if (syoa.gameObject.layer == layerNumSyot_b)
        {
            audioSource.PlayOneShot(otoa);
            life -= dameb;
            G_ken.GetComponent<MeshRenderer>().material.color = new Color(1f, 0.75f, 0.75f, 1f);
            tdame = 1;
        }
    }
}
