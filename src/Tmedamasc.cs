/*
 * Runs an enemy whose path is chosen in state 0 by ban, with hx set to -1 when it starts right of
 * x 0 and to 1 otherwise. ban 0 moves along hx firing shots aimed at bloomjiki(Clone). ban 1
 * starts pushed back in Z and greyed, runs to x 0, eases to x 6.5 and z -1, then moves left
 * firing. ban 2 flies in, pauses and pulls away, and ban 3 waves along hx. After the switch, zero
 * life sends any state below 99 to 99, and then state 100 explodes, drops item and removes it.
 */
using UnityEngine;

public class Tmedamasc : MonoBehaviour
{
    public GameObject T_medama_cube;
    public GameObject tama;
    public GameObject baku;
    public GameObject item;
    public int ban;
    public int life;
    public AudioClip otoa;
    AudioSource audioSource;
    GameObject gamen;
    GameObject bloomjiki;
    int damea = 3;
    int dameb = 2;
    /// <summary>
    /// hx is the horizontal sign used by every path; state 0 sets it from the spawn side.
    /// </summary>
    int hx = 1;
    int keitai;
    int t;
    int ta;
    int tdame;
    int ran;
    float kaiten;
    float kasoku;
    float neraiT;
    float xxx;
    float yyy;

    void Start()
    {
        audioSource = gameObject.GetComponent<AudioSource>();
        gamen = GameObject.Find("gamen");
        bloomjiki = GameObject.Find("bloomjiki(Clone)");
    }

    void Update()
    {
        Vector3 pos = transform.position;


        switch (keitai)
        {
            // 初期状態
            case 0:
                // hx points away from the starting side: from x 3 it is -1, so state 2 moves left.
                // A ban outside 0 to 3 leaves keitai at 0, and this runs again every frame.
                if (pos.x > 0)
                {
                    hx = -1;
                }
                else
                {
                    hx = 1;
                }

                // 中央登場型
                if (ban == 0 )
                {
                    GetComponent<Transform>().localRotation
                        = Quaternion.Euler(new Vector3(0, 130 * hx, 0));
                    // Random.Range with ints excludes the top, so ran is 0 to 8.
                    ran = Random.Range(0, 9);
                    keitai = 2;
                }

                // 中央登場反転型
                if (ban == 1 )
                {
                    // ban 1 starts 10 units further along Z and stays grey until it comes forward
                    // in state 11.
                    GetComponent<Transform>().localPosition
                        += new Vector3(0, 0, 10);
                    GetComponent<Transform>().localRotation
                        = Quaternion.Euler(new Vector3(0, -130, 0));
                    T_medama_cube.GetComponent<SkinnedMeshRenderer>().material.color = new Color(.5f, .5f, .5f, 1f);
                    keitai = 10;
                }

                // 飛来型
                if (ban == 2 )
                {
                    GetComponent<Transform>().localRotation
                        = Quaternion.Euler(new Vector3(0, 130 * hx, 0));
                    keitai = 20;
                }

                if (ban == 3 )
                {
                    GetComponent<Transform>().localRotation
                        = Quaternion.Euler(new Vector3(0, 130 * hx, 0));
                    // The spawn point becomes the centre of the wave in state 30.
                    xxx = pos.x;
                    yyy = pos.y;
                    keitai = 30;
                }

                break;


            // 後退してくる
            case 2:
                t++;
                GetComponent<Transform>().localPosition += new Vector3(0.1f * hx, 0, 0);


                ta++;
                // A shot needs more than 100+ran frames since the last one, which gives gaps of
                // 101 to 109 frames, and only while x is above -5.
                if (ta > 100+ran && pos.x > -5f)
                {
                    // 狙い計算
                    Vector2 nt = transform.position;
                    Vector2 nj = bloomjiki.transform.position;
                    // This is the angle to the target in degrees; it sets both the bullet's Z
                    // rotation and its kaku.
                    neraiT = Mathf.Atan2(nj.y - nt.y, nj.x - nt.x) * Mathf.Rad2Deg;

                    GameObject dan = (GameObject)Instantiate(
                        tama, transform.position,
                        Quaternion.Euler(new Vector3(0, 0, neraiT)));
                        dan.GetComponent<tamaasc>().speed = .06f;
                        dan.GetComponent<tamaasc>().kaku = neraiT;
                        ran = Random.Range(0, 9);
                        ta = 0;
                }

                break;


            // 中央型
            case 10:

                // It moves right 0.2 per frame, whatever hx is, until x passes 0.
                GetComponent<Transform>().localPosition += new Vector3(0.2f, 0, 0);

                if (pos.x > 0)
                {
                    keitai = 11;
                }
                break;

            case 11:
                // It closes 1/30 of the gap to x 6.5 and 1/20 of the gap to z -1 each frame; from
                // z 10 it takes about 47 frames to drop below 0.
                GetComponent<Transform>().localPosition += new Vector3((6.5f - pos.x) / 30, 0, (-1f - pos.z) / 20);

                // 決められた座標に来たら攻撃状態へ遷移
                if (pos.z < 0)
                {
                    T_medama_cube.GetComponent<SkinnedMeshRenderer>().material.color = new Color(1f, 1f, 1f, 1f);
                    ran = Random.Range(0, 9);
                    keitai = 12;
                }
                break;

            case 12:
                GetComponent<Transform>().localPosition += new Vector3(-0.1f, 0, 0);

                ta++;
                // The equality with 5+ran means at most one shot per 81-frame cycle of ta, on
                // cycle frame 5 to 13. If x is at or below -5 then, that cycle has no shot, and
                // ran is drawn again only after a shot.
                if (ta == 5 + ran&& pos.x > -5f)
                {
                    Vector2 nt = transform.position;
                    Vector2 nj = bloomjiki.transform.position;
                    neraiT = Mathf.Atan2(nj.y - nt.y, nj.x - nt.x) * Mathf.Rad2Deg;

                    GameObject dan = (GameObject)Instantiate(
                        tama, transform.position,
                        Quaternion.Euler(new Vector3(0, 0, neraiT)));
                    dan.GetComponent<tamaasc>().speed = .2f;
                    dan.GetComponent<tamaasc>().kaku = neraiT;
                    ran = Random.Range(0, 9);
                }

                if (ta > 80)
                {
                    ta = 0;
                }

                break;

            // 飛来型
            case 20:

                // It eases toward x -5.5*hx by 1/15 of the gap; coming from the right hx is -1, so
                // the target is 5.5. It counts as arrived once inside -8 to 8.
                GetComponent<Transform>().localPosition += new Vector3((-5.5f * hx - pos.x)/15, 0, 0);

                // 決められた座標に来たら攻撃状態へ遷移
                if (pos.x > -8f && pos.x < 8f)
                {
                    keitai = 21;
                }
                break;

            case 21:

                t++;
                // It holds still until t reaches 46.
                if (t > 45)
                {
                    keitai = 22;
                }
                break;

            case 22:
                kasoku += 0.005f;
                // Speed is (kasoku - 0.1) times hx: it first backs off opposite to hx, stops after
                // 20 frames, then speeds up along hx.
                GetComponent<Transform>().localPosition += new Vector3(-0.1f * hx + kasoku * hx, 0, 0);

                break;





            // 残機0で消滅処理
            case 99:
                // This state runs for one frame only: collider off, dark tint, 300 score, then
                // state 100.
                GetComponent<SphereCollider>().enabled = false;
                T_medama_cube.GetComponent<SkinnedMeshRenderer>().material.color = new Color(.01f, .01f, .01f, 1f);
                gamen.GetComponent<canvassc>().score += 300;
                keitai = 100;
                break;


            case 100:
                t++;
                // t was reset when life ran out, so this fires on the second frame of state 100,
                // with the explosion, the item and removal together.
                if (t == 2)
                {
                    Instantiate(
                        baku, transform.position, Quaternion.identity);

                    Instantiate(
                        item, transform.position, Quaternion.identity);

                    Object.Destroy(this.gameObject);
                }
                break;

            case 30:
                float xx = 0, yy = 1.5f;
                kaiten+=2;
                // xx is 0, so X is just the moving centre xxx; Y is yyy plus 1.5 times the sine of
                // kaiten, a full wave every 180 frames.
                float xlitem = xx * Mathf.Cos(Mathf.Deg2Rad * kaiten) + xxx;
                // The centre shifts 0.08*hx per frame, and since it moves after xlitem is built,
                // the position lags it by one step.
                xxx+=0.08f*hx;
                float ylitem = yy * Mathf.Sin(Mathf.Deg2Rad * kaiten) + yyy;
                GetComponent<Transform>().localPosition = new Vector3(xlitem, ylitem, 0f);
                break;


        }

        // ライフが0になったとき
        if (life <= 0 && keitai < 99)
        {
            // Only states below 99 are sent here, so the score in state 99 is added once; t
            // restarts for state 100.
            t = 0;
            keitai = 99;
        }

        // 被弾時カラー変更
        if (tdame >= 1 && keitai < 100)
        {
            tdame++;
            if (tdame > 4)
            {
                // The sound and the white restore come about four frames after contact; a new hit
                // in between resets tdame and delays both.
                audioSource.PlayOneShot(otoa);
                T_medama_cube.GetComponent<SkinnedMeshRenderer>().material.color = Color.white;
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
            // syotto_a costs 3 life and syotto_b costs 2, in any keitai while the collider is on.
            life -= damea;
            T_medama_cube.GetComponent<SkinnedMeshRenderer>().material.color = new Color(1f, 0.75f, 0.75f, 1f);
            tdame = 1;
        }

        if (syoa.gameObject.layer == layerNumSyot_b)
        {
            life -= dameb;
            T_medama_cube.GetComponent<SkinnedMeshRenderer>().material.color = new Color(1f, 0.75f, 0.75f, 1f);
            tdame = 1;
        }
    }
    void OnTriggerExit(Collider col)
    {
        int layerNumKabe = LayerMask.NameToLayer("kabe");
        if (col.gameObject.layer == layerNumKabe)
        {
            // Leaving a kabe trigger removes it at once, with no score or item.
            Object.Destroy(this.gameObject);
        }
    }
}
