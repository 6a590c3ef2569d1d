/*
 * Moves a small body that drops toward y 0, then homes on the bloomjiki(Clone) object in short
 * bursts while spinning about Y. After 350 frames of homing it leaves sideways, and leaving a kabe
 * trigger removes it. Shots on syotto_a or syotto_b lower life. At zero it stops its particles,
 * adds 200 to score, raises gomori's kazu when gomori's keitai is 15 or 16, and explodes once
 * before removal, without an item.
 */
using UnityEngine;

public class Tkurageko : MonoBehaviour
{
    public GameObject T_kurage_cube;
    public GameObject baku;
    public int life;
    public AudioClip otoa;
    AudioSource audioSource;
    GameObject gamen;
    GameObject bloomjiki;
    GameObject gomori;
    int damea = 3;
    int dameb = 2;
    int keitai;
    int t;
    int te;
    int tdame;
    float kasoku;
    float nerai;
    float ry;

    void Start()
    {
        audioSource = gameObject.GetComponent<AudioSource>();
        gamen = GameObject.Find("gamen");
        bloomjiki = GameObject.Find("bloomjiki(Clone)");
        gomori = GameObject.Find("gomori(Clone)");
    }

    void Update()
    {
        Vector3 pos = transform.position;
        int gomorikeitai = gomori.GetComponent<teki_gomorisc>().keitai;

        switch (keitai)
        {
            case 0:
                // Each frame covers 1/30 of the gap to y 0; from y 9 the first step is 0.3. Homing
                // starts once y is strictly between -2 and 2.
                transform.Translate(0, (0 - pos.y) / 30, 0);

                if (2f > pos.y && pos.y > -2f)
                {
                    keitai = 10;
                }

                ry -= 3;
                GetComponent<Transform>().localRotation = Quaternion.Euler(new Vector3(0f, ry, 0f));

                break;

            // すいげつ
            case 10:
                // t drives the burst cycle and restarts after 80; te only grows, and it sets the
                // leave time.
                t++;
                te++;

                // 自機に向かって移動
                if (t < 40)
                {
                    Vector2 nt = transform.position;
                    Vector2 nj = bloomjiki.transform.position;
                    // This is the angle to the target in degrees, which is turned back into
                    // radians below.
                    nerai = Mathf.Atan2(nj.y - nt.y, nj.x - nt.x) * Mathf.Rad2Deg;

                    pos.x += 0.1f * Mathf.Cos(nerai / 180 * Mathf.PI);
                    // X moves 0.1 and Y 0.15 per unit of direction, so it closes faster
                    // vertically; with the target straight above, it rises 0.15 per frame.
                    pos.y += 0.15f * Mathf.Sin(nerai / 180 * Mathf.PI);
                    GetComponent<Transform>().localPosition = new Vector3(pos.x, pos.y, 0f);
                }

                // It moves on t 1 to 39 and holds on 40 to 80, and t 81 restarts the cycle, so 39
                // moving frames come in every 81.
                if (t > 80)
                {
                    t = 0;
                }

                ry -= 3;
                GetComponent<Transform>().localRotation = Quaternion.Euler(new Vector3(0f, ry, 0f));

                // 残機が0になって消滅
                if (life <= 0)
                {
                    // 助っ人は数減らす
                    if (gomorikeitai == 15 || gomorikeitai == 16)
                    {
                        // kazu is raised only for gomori states 15 and 16.
                        gomori.GetComponent<teki_gomorisc>().kazu += 1;
                    }

                    t = 0;

                    GetComponent<SphereCollider>().enabled = false;
                    T_kurage_cube.GetComponent<SkinnedMeshRenderer>().material.color = new Color(.1f, 0f, 0f, 1f);
                    ParticleSystem particle = GetComponent<ParticleSystem>();
                    // Emission is switched off so the trail stops while the explosion plays.
                    particle.enableEmission = false;
                    gamen.GetComponent<canvassc>().score += 200;
                    // ry restarts at 0 so the tumble in state 100 begins from zero degrees.
                    ry = 0;
                    keitai = 100;
                }

                // 一定時間で離脱するよ
                if (te > 350 && keitai != 100)
                {
                    keitai = 90;
                }

                break;


            // 離脱
            case 90:

                kasoku += 0.002f;
                // Speed starts at -0.1 and kasoku adds 0.002 each frame, so it stops after 50
                // frames and then speeds up to the right. Nothing in Update removes it here;
                // leaving a kabe trigger does.
                GetComponent<Transform>().localPosition += new Vector3(-0.1f + kasoku, 0, 0);


                break;


            // 消滅するとき
            case 100:
                ry -= 0.4f;
                // It tumbles with X turning twice as fast as Y and Z, which move 0.4 degrees per
                // frame.
                GetComponent<Transform>().localRotation = Quaternion.Euler(new Vector3(ry * 2, ry, ry));

                // ボンバー　きのこ
                t++;
                if (t == 2)
                {
                    Instantiate(
                        baku, transform.position,
                        Quaternion.identity);
                }

                if (t > 10)
                {
                    // Removed at t 11, after a single explosion at t 2.
                    Object.Destroy(this.gameObject);
                }

                break;

        }

        // 被弾時カラー変更
        if (tdame >= 1 && keitai < 100)
        {
            tdame++;
            if (tdame > 4)
            {
                // The sound and the white restore come about four frames after contact, not on
                // contact itself.
                audioSource.PlayOneShot(otoa);
                T_kurage_cube.GetComponent<SkinnedMeshRenderer>().material.color = Color.white;
                tdame = 0;
            }
        }
    }

    //当たり判定
    void OnTriggerEnter(Collider syoa)
    {
        int layerNumSyot_a = LayerMask.NameToLayer("syotto_a");
        int layerNumSyot_b = LayerMask.NameToLayer("syotto_b");

        if (syoa.gameObject.layer == layerNumSyot_a)
        {
            life -= damea;
            // The hit flash uses channels of 2, above the white it returns to.
            T_kurage_cube.GetComponent<SkinnedMeshRenderer>().material.color = new Color(2, 2, 2, 1f);
            tdame = 1;
        }

        if (syoa.gameObject.layer == layerNumSyot_b)
        {
            life -= dameb;
            T_kurage_cube.GetComponent<SkinnedMeshRenderer>().material.color = new Color(2, 2, 2, 1f);
            tdame = 1;
        }
    }
    void OnTriggerExit(Collider col)
    {
        int layerNumKabe = LayerMask.NameToLayer("kabe");
        if (col.gameObject.layer == layerNumKabe)
        {
            // Leaving any trigger on layer kabe removes the object at once, in any state.
            Object.Destroy(this.gameObject);
        }
    }
}
