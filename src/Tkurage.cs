/*
 * Controls a body tied to the gomori(Clone) object through its teki_gomorisc state. It waits until
 * gomori's keitai is 20, then turns on its collider, and shots on syotto_a or syotto_b lower life
 * unless gomori's patan is 9. At zero life it sets gomori's t to 0 and keitai to 26, adds 8000 to
 * score, detaches, and explodes before dropping item. If gomori reaches 26 some other way, it
 * detaches, slides right and is removed.
 */
using UnityEngine;

public class Tkurage : MonoBehaviour
{
    public GameObject T_kurage_cube;
    public GameObject baku;
    public GameObject item;
    public int life;
    public AudioClip otoa;
    AudioSource audioSource;
    GameObject gamen;
    GameObject gomori;
    int damea = 3;
    int dameb = 2;
    int keitai;
    int t;
    int tdame;

    void Start()
    {
        audioSource = gameObject.GetComponent<AudioSource>();
        gamen = GameObject.Find("gamen");
        gomori = GameObject.Find("gomori(Clone)");
    }

    void Update()
    {

        // Read once before the switch; changes made to gomori later in this frame are seen on the
        // next frame.
        int gomorikeitai = gomori.GetComponent<teki_gomorisc>().keitai;

        switch (keitai)
        {
            case 0:
                if (gomorikeitai == 20)
                {
                    GetComponent<SphereCollider>().enabled = true;
                    keitai = 10;
                }
                break;

            case 10:
                // On death this sets the parent to 26, so this same frame's gomorikeitai (read
                // earlier) is not yet 26 and the retreat branch below doesn't run.
                if (life <= 0)
                {
                    t = 0;
                    gomori.GetComponent<teki_gomorisc>().t = 0;
                    // From the next frame this object is in state 100, so the 26 check below
                    // cannot pull it into state 90 afterwards.
                    gomori.GetComponent<teki_gomorisc>().keitai = 26;

                    GetComponent<SphereCollider>().enabled = false;
                    T_kurage_cube.GetComponent<SkinnedMeshRenderer>().material.color = new Color(5, 3, 3, 1f);
                    gamen.GetComponent<canvassc>().score += 8000;
                    keitai = 100;
                    // Cleared so the object no longer moves with whatever transform it was under
                    // while it tumbles in place.
                    transform.parent = null;
                }

                if (gomorikeitai == 26)
                {
                    t = 0;
                    
                    // The collider goes off so the retreating body takes no hits and cannot reach
                    // the death branch.
                    GetComponent<SphereCollider>().enabled = false;
                    T_kurage_cube.GetComponent<SkinnedMeshRenderer>().material.color = new Color(5, 3, 3, 1f);
                    transform.parent = null;
                    keitai = 90;
                }

                break;


            // 消えかけ…
            case 90:

                t++;
                // It moves 0.2 per frame for 151 frames, about 30 units to the right, and is then
                // removed with no score or item.
                GetComponent<Transform>().localPosition += new Vector3(0.2f, 0, 0);

                if (t > 150)
                {
                    Destroy(this.gameObject);
                }


                break;
                

            // 消滅するとき
            case 100:
                transform.Rotate(1f, 0.65f, 0.7f);
                // Each frame shrinks the scale by 0.005 on every axis, 0.33 in total over the 66
                // frames of this state.
                GetComponent<Transform>().localScale -= new Vector3(0.005f, 0.005f, 0.005f);

                // ボンバー　きのこ
                t++;
                if (t == 2)
                {
                    // Explosions come at t 2, 32 and 62, then the item and removal at t 66.
                    Instantiate(
                        baku, transform.position + new Vector3(1.0f, 0.5f, 0f),
                        Quaternion.identity);
                }

                if (t == 32)
                {
                    Instantiate(
                        baku, transform.position + new Vector3(-1.0f, -1.5f, 0f),
                        Quaternion.identity);
                }

                if (t == 62)
                {
                    Instantiate(
                        baku, transform.position + new Vector3(0f, 0f, 0f),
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
            // The hit sound plays here when the tint is cleared, about four frames after contact
            // rather than on contact. A new hit within that time resets tdame to 1 and pushes the
            // sound back.
            tdame++;
            if (tdame > 4)
            {
                audioSource.PlayOneShot(otoa);
                T_kurage_cube.GetComponent<SkinnedMeshRenderer>().material.color = Color.white;
                tdame = 0;
            }
        }
    }
    void OnTriggerEnter(Collider syoa)
    {
        int layerNumSyot_a = LayerMask.NameToLayer("syotto_a");
        int layerNumSyot_b = LayerMask.NameToLayer("syotto_b");

        // Both checks also read gomori's patan, so contacts while it is 9 cost no life and give no
        // tint.
        if (syoa.gameObject.layer == layerNumSyot_a
            && gomori.GetComponent<teki_gomorisc>().patan != 9) // 出現中無敵
        {
            life -= damea;
            T_kurage_cube.GetComponent<SkinnedMeshRenderer>().material.color = new Color(1f, 0.75f, 0.75f, 1f);
            tdame = 1;
        }

        if (syoa.gameObject.layer == layerNumSyot_b
            && gomori.GetComponent<teki_gomorisc>().patan != 9) // 出現中無敵
        {
            life -= dameb;
            T_kurage_cube.GetComponent<SkinnedMeshRenderer>().material.color = new Color(1f, 0.75f, 0.75f, 1f);
            tdame = 1;
        }
    }
}
