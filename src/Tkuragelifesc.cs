/*
 * Moves a body that slides in toward x 4.8, then bobs up and down at a fixed anchor while spinning
 * about Y. After 200 frames it lets the anchor drift left, faster and faster. Shots on syotto_a or
 * syotto_b lower life. At zero it adds 500 to score, hides its mesh, explodes once and drops item.
 * Leaving a kabe trigger removes it.
 */
using UnityEngine;

public class Tkuragelifesc : MonoBehaviour
{
    public GameObject T_kuragel_cube;
    public GameObject baku;
    public GameObject item;
    public int life;
    public AudioClip otoa;
    AudioSource audioSource;
    GameObject gamen;
    GameObject bloomjiki;
    int damea = 3;
    int dameb = 2;
    int keitai;
    int t;
    int tdame;
    float kaiten;
    float kasoku;
    float rolly;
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
            case 0:
                // Each frame closes 1/30 of the gap to x 4.8; from x 12 the first step is -0.24.
                GetComponent<Transform>().localPosition += new Vector3((4.8f - pos.x) / 30, 0, 0);

                // 決められた座標に来たら攻撃状態へ遷移
                if (pos.y > 0)
                {
                    // Above y 0 it stops once x is below 5, and at or below y 0 once x is below 6,
                    // so lower bodies settle further right.
                    if (pos.x < 5f)
                    {
                        // The current point becomes the anchor, and the angle starts at 180, where
                        // the sine is 0, so the hand-off has no jump.
                        xxx = pos.x;
                        yyy = pos.y;
                        kaiten=180;
                        keitai = 10;
                    }
                }
                else
                {
                    if (pos.x < 6f)
                    {
                        xxx = pos.x;
                        yyy = pos.y;
                        kaiten = 180;
                        keitai = 10;
                    }
                }
                

                rolly -= 3;
                GetComponent<Transform>().localRotation = Quaternion.Euler(new Vector3(0f, rolly, 0f));

                break;

            // 攻防を繰り返し離脱
            case 10:
                // xx is 0, so X stays on the anchor and only Y moves, as yyy plus the sine of
                // kaiten.
                float xx = 0, yy = 1;
                kaiten += 4;
                // After 216 kaiten becomes -40, whose sine of about -0.64 is close to that of 216,
                // so the wrap shows no jump. Y ranges from about 0.64 below to 1 above the anchor,
                // with one cycle every 65 frames.
                if (kaiten >= 220)
                {
                    kaiten = -40;
                }
                float xlitem = xx * Mathf.Cos(Mathf.Deg2Rad * kaiten) + xxx;
                float ylitem = yy * Mathf.Sin(Mathf.Deg2Rad * kaiten) + yyy;
                GetComponent<Transform>().localPosition = new Vector3(xlitem, ylitem, 0f);


                t++;

                // 時間経過で直線離脱
                if (t > 200)
                {
                    // From frame 201 the anchor's leftward speed grows by 0.002 each frame; after
                    // 50 frames it moves 0.1 per frame.
                    kasoku -= 0.002f;
                    xxx += kasoku;
                }

                rolly -= 3;
                GetComponent<Transform>().localRotation = Quaternion.Euler(new Vector3(0f, rolly, 0f));

                // 残機が0になって消滅
                if (life <= 0)
                {
                    t = 0;

                    // The collider goes off so no more hits land, and t restarts for the timeline
                    // of state 100.
                    GetComponent<SphereCollider>().enabled = false;
                    T_kuragel_cube.GetComponent<SkinnedMeshRenderer>().material.color = new Color(.1f, 0f, 0f, 1f);
                    gamen.GetComponent<canvassc>().score += 500;
                    yy = 0;
                    keitai = 100;
                }
                break;


            // 消滅…
            case 100:

                t++;
                // The mesh is hidden and the position is no longer set, so the explosion plays
                // where the body died.
                T_kuragel_cube.GetComponent<SkinnedMeshRenderer>().enabled = false;
                    
                // ボンバー　きのこ
                if (t == 2)
                {
                    Instantiate(
                        baku, transform.position,
                        Quaternion.identity);
                }

                if (t > 10)
                {
                    // At t 11, after one explosion at t 2, the item drops and the object is
                    // removed.
                    Instantiate(
                        item, transform.position, Quaternion.identity);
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
                audioSource.PlayOneShot(otoa);
                // The colour restored after a hit is mid grey, and the hit sound plays here, about
                // four frames after contact.
                T_kuragel_cube.GetComponent<SkinnedMeshRenderer>().material.color = new Color(.5f, .5f, .5f, 1f);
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
            // syotto_a costs 3 life and syotto_b costs 2; the flash uses channels of 2, brighter
            // than the grey it returns to.
            life -= damea;
            T_kuragel_cube.GetComponent<SkinnedMeshRenderer>().material.color = new Color(2, 2, 2, 1f);
            tdame = 1;
        }

        if (syoa.gameObject.layer == layerNumSyot_b)
        {
            life -= dameb;
            T_kuragel_cube.GetComponent<SkinnedMeshRenderer>().material.color = new Color(2, 2, 2, 1f);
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
