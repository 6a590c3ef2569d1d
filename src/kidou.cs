/*
 * Drives the game without a screen, reading standard input. Main calls tukuru once, then for each
 * input line runs susumu the given number of times and prints joutai's string whenever it differs
 * from the last one printed. tukuru clears EngineLoop and builds everything in a fixed order:
 * first the inactive holder tana, because kata parents every template under it; then the scene
 * objects; then the templates, wired into each other's fields; then popset; and last gamen, which
 * gazou parents each image to. Start and Update run only inside EngineLoop.Step, so anything a
 * script finds by name in Start, such as gamen, is already in place before the first frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// The start: builds what Unity's scene and prefabs held (objects, layers, colliders, child parts, prefab
/// references and inspector values), then runs frames. Standard input gives the keys, a line "N key key..."
/// holding them for N frames; after each frame in which it changed, one line is printed: the frame, dankai,
/// score, life and the names of the RawImages shown.
/// </summary>
public class kidou {

	// Prefabs wait under this inactive object, out of the scene.
	static GameObject tana;
	/// <summary>
	/// Set in tukuru before any gazou call, because gazou parents images to it; joutai reads its
	/// canvassc.
	/// </summary>
	static GameObject gamen;

	static void Main () {
		tukuru ();
		// Starts as null, so the state after the very first frame is always printed.
		string mae = null;
		string gyou;
		while ((gyou = System.Console.ReadLine ()) != null) {
			// Runs of spaces give no empty words; a line that is blank or only spaces gives no
			// words and is skipped.
			string[] w = gyou.Split (' ', System.StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) {
				continue;
			}
			// Every word after the count is a key held for all of this line's frames. A line
			// holding only a count releases every key.
			string[] kii = w [1..];
			// The first word must be an integer, or int.Parse throws and ends the run. A count of
			// 0 or less runs no frame. For example, "3 z up" runs three frames with z and up held.
			for (int i = int.Parse (w [0]); i > 0; i--) {
				susumu (kii);
				string ima = joutai ();
				// Only changes are printed, so a line of 100 frames in which nothing shown changes
				// prints nothing. The frame number comes from EngineLoop, which counts from 1
				// after tukuru's Clear.
				if (ima != mae) {
					System.Console.WriteLine (EngineLoop.frameCount + " " + ima);
					mae = ima;
				}
			}
		}
	}

	// One frame with these keys held.
	public static void susumu (params string[] kii) {
		// The keys must be set before Step so that each Update in that frame sees them. GetKeyDown
		// compares them with the set given for the frame before.
		Input.SetHeld (kii);
		EngineLoop.Step ();
	}

	// dankai, score, life and the RawImages shown on the 640 x 480 screen.
	public static string joutai () {
		// Status line: dankai, score and life, then the name of each RawImage that passes the
		// on-screen test, in the order FindObjectsOfType returns them.
		canvassc c = gamen.GetComponent<canvassc> ();
		string s = c.dankai + " " + c.score + " " + c.life;
		foreach (RawImage r in Object.FindObjectsOfType<RawImage> ()) {
			Vector2 p = r.GetComponent<RectTransform> ().anchoredPosition;
			// An image counts as shown only if it is enabled and its anchoredPosition lies within
			// x -320..320 and y -240..240. An enabled image placed outside that window, such as
			// EDbloom placed at y 800, is left out.
			if (r.enabled && p.x >= -320f && p.x <= 320f && p.y >= -240f && p.y <= 240f) {
				s += " " + r.gameObject.name;
			}
		}
		return s;
	}

	/// <summary>
	/// A clip of one sample that only carries a name for the scripts to play.
	/// </summary>
	static AudioClip oto (string name) {
		return AudioClip.Create (name, 1, 1, 44100, false);
	}

	/// <summary>
	/// A 1 x 1 texture that only carries a name, such as the digit textures kazu0 to kazu9.
	/// </summary>
	static Texture e (string name) {
		return new Texture2D (1, 1) { name = name };
	}

	/// <summary>
	/// A new object parented under oya.
	/// </summary>
	static GameObject ko (string name, GameObject oya) {
		GameObject o = new GameObject (name);
		o.transform.parent = oya.transform;
		return o;
	}

	/// <summary>
	/// A template: an object under the inactive tana, on the named layer. An unknown layer name
	/// gives -1 from this project's NameToLayer.
	/// </summary>
	static GameObject kata (string name, string layer) {
		GameObject o = ko (name, tana);
		o.layer = LayerMask.NameToLayer (layer);
		return o;
	}

	/// <summary>
	/// An on-screen image. miseru sets whether the RawImage starts enabled, and x and y place it
	/// relative to gamen's centre.
	/// </summary>
	static GameObject gazou (string name, bool miseru, float x, float y) {
		GameObject o = new GameObject (name, typeof (RectTransform));
		o.AddComponent<RawImage> ().enabled = miseru;
		o.transform.parent = gamen.transform;
		o.transform.localPosition = new Vector3 (x, y, 0f);
		return o;
	}

	/// <summary>
	/// Adds a child part holding a new T and returns the component. Callers take its gameObject to
	/// fill a script's field.
	/// </summary>
	static T bubun<T> (string name, GameObject oya) where T : Component, new() {
		return ko (name, oya).AddComponent<T> ();
	}

	/// <summary>
	/// An explosion template on the Default layer. siroT and kieT are copied into its bakusc, and
	/// its AudioSource starts disabled.
	/// </summary>
	static GameObject bakuhatu (string name, int siroT, int kieT) {
		GameObject o = kata (name, "Default");
		bakusc b = o.AddComponent<bakusc> ();
		b.siroT = siroT;
		b.kieT = kieT;
		o.AddComponent<AudioSource> ().enabled = false;
		return o;
	}

	/// <summary>
	/// An enemy-shot template on the tekitama layer with a sphere collider of the given radius.
	/// jikisc takes one life for each hit by this layer.
	/// </summary>
	static GameObject tekitama<T> (string name, float radius) where T : MonoBehaviour, new() {
		GameObject o = kata (name, "tekitama");
		o.AddComponent<T> ();
		o.AddComponent<SphereCollider> ().radius = radius;
		return o;
	}

	/// <summary>
	/// An enemy template on the teki layer with an AudioSource. The script comes back through sc so
	/// that its fields can be filled in.
	/// </summary>
	static GameObject teki<T> (string name, out T sc) where T : MonoBehaviour, new() {
		GameObject o = kata (name, "teki");
		sc = o.AddComponent<T> ();
		o.AddComponent<AudioSource> ();
		return o;
	}

	public static GameObject tukuru () {
		// Empties the scene first, so a second call to tukuru starts again from frame 0 with a
		// fresh scene.
		EngineLoop.Clear ();
		tana = new GameObject ("prefab");
		// Objects under an inactive parent are skipped by Start, Update, Find and trigger tests.
		// The templates therefore do nothing until Instantiate copies them into the scene.
		tana.SetActive (false);

		// Scene
		GameObject kamera = new GameObject ("kamera");
		// The camera stands 10 units in front of the play plane at z 0.
		kamera.transform.localPosition = new Vector3 (0f, 0f, -10f);
		kamera.AddComponent<kamera> ().kyoku = new AudioClip[] { oto ("bgm0") };
		kamera.AddComponent<AudioSource> ();
		kamera.AddComponent<BloomAndFlares> ().enabled = false;

		GameObject siro = new GameObject ("siro");
		siro.AddComponent<MeshRenderer> ().enabled = false;
		siro.AddComponent<sirosc> ();

		GameObject kabe = new GameObject ("kabe");
		kabe.layer = LayerMask.NameToLayer ("kabe");
		// The wall box spans x -12..12 and y -9..9 around the origin. Shots get OnTriggerExit from
		// it when they leave it, and bakudansc, lazaO and magetama destroy themselves then. The
		// ship's limits of 9 and 6.5 lie inside this box.
		kabe.AddComponent<BoxCollider> ().size = new Vector3 (24f, 18f, 60f);

		GameObject biru = new GameObject ("biru_zentai");
		biru.transform.localPosition = new Vector3 (0f, -20f, 10f);
		biru.AddComponent<biruzensc> ();

		new GameObject ("kumo").AddComponent<ParticleSystem> ();

		// Explosions and items
		GameObject baku = bakuhatu ("baku", 3, 30);
		// The second number sets how long each explosion lasts: baku 30, bakupaa 40 and bakubosu
		// 90.
		GameObject bakubosu = bakuhatu ("bakubosu", 5, 90);
		GameObject bakupaa = bakuhatu ("bakupaa", 3, 40);

		GameObject haato = kata ("Ehaato", "Default");
		Ehaato eh = haato.AddComponent<Ehaato> ();
		eh.haato = bubun<MeshRenderer> ("haato", haato).gameObject;
		eh.haato.AddComponent<ParticleSystem> ();
		eh.itemmoji = bubun<MeshRenderer> ("itemmoji", haato).gameObject;
		eh.itemmoji.GetComponent<MeshRenderer> ().enabled = false;
		eh.moji02 = e ("moji02");
		eh.otoa = oto ("otoa");
		eh.otob = oto ("otob");
		// A default BoxCollider is a unit cube, so the item is picked up over a 1 x 1 x 1 box.
		haato.AddComponent<BoxCollider> ();
		haato.AddComponent<AudioSource> ();
		haato.AddComponent<ParticleSystem> ();

		GameObject jueru = kata ("Ejueru", "Default");
		Ejueru ej = jueru.AddComponent<Ejueru> ();
		ej.jueru = bubun<MeshRenderer> ("jueru", jueru).gameObject;
		ej.jueru.AddComponent<ParticleSystem> ();
		ej.itemmoji = bubun<MeshRenderer> ("itemmoji", jueru).gameObject;
		ej.itemmoji.GetComponent<MeshRenderer> ().enabled = false;
		ej.otoa = oto ("otoa");
		jueru.AddComponent<BoxCollider> ();
		jueru.AddComponent<AudioSource> ();

		// The player, its shots and the fairies
		GameObject syotto = kata ("syotto", "syotto_a");
		syotto.AddComponent<syottosc> ();
		// The collider box is scaled with the object, so the shot's trigger box is 1·2 by 3·0.1 by
		// 20·0.1, that is 2 x 0.3 x 2 in world units.
		syotto.transform.localScale = new Vector3 (2f, 0.1f, 0.1f);
		syotto.AddComponent<BoxCollider> ().size = new Vector3 (1f, 3f, 20f);

		GameObject syoB = kata ("syoB", "syotto_b");
		syoB.AddComponent<syoBsc> ();
		// The side shots are not scaled, so their box is 1 x 0.3 x 2. jikisc fires them turned 10
		// degrees up and down.
		syoB.AddComponent<BoxCollider> ().size = new Vector3 (1f, 0.3f, 2f);

		GameObject bloomjiki = kata ("bloomjiki", "jiki");
		jikisc jiki = bloomjiki.AddComponent<jikisc> ();
		jiki.syotto = syotto;
		jiki.syoB = syoB;
		// The ship is hit when an enemy or enemy shot overlaps a 0.3-radius sphere around it.
		bloomjiki.AddComponent<SphereCollider> ().radius = 0.3f;

		GameObject yousei = kata ("yousei", "op");
		yousei.AddComponent<youseisc> ();
		// The fairy sits on its own op layer, apart from the ship's and the enemies' layers.
		yousei.AddComponent<SphereCollider> ();

		// Enemy shots
		GameObject tamaa = tekitama<tamaasc> ("tamaa", 0.2f);
		// tamaa, tamab, tamax and lazak share one script and differ only in name and hit radius.
		GameObject tamab = tekitama<tamaasc> ("tamab", 0.3f);
		GameObject tamax = tekitama<tamaasc> ("tamax", 0.2f);
		GameObject lazak = tekitama<tamaasc> ("lazak", 0.3f);
		GameObject honoox = tekitama<honooX> ("honoox", 0.4f);
		GameObject tamamage = tekitama<magetama> ("tamamage", 0.3f);
		GameObject bakudan = tekitama<bakudansc> ("bakudan", 0.4f);

		// A laser piece with its own script, tamaKIENAI, given to the robo enemy as its laser.
		GameObject laza = kata ("laza", "tekitama");
		laza.AddComponent<tamaKIENAI> ();
		laza.AddComponent<BoxCollider> ().size = new Vector3 (1f, 0.2f, 1f);

		GameObject lazaO = kata ("lazaO", "tekitama");
		lazaO.AddComponent<lazaO> ();
		lazaO.AddComponent<BoxCollider> ().size = new Vector3 (1.5f, 0.2f, 1f);

		// The ice block of the mid boss flies left and can be shot down.
		GameObject koori = kata ("koori", "teki");
		tamacsc kori = koori.AddComponent<tamacsc> ();
		kori.kaku = 180f;
		kori.speed = 0.08f;
		koori.AddComponent<SphereCollider> ().radius = 0.4f;

		// The charge gadget of the final boss, only seen.
		GameObject lazaD = kata ("lazaD", "Default");
		// The charge gadget has no collider, so it never causes a trigger message.
		lazaD.AddComponent<MeshRenderer> ();
		lazaD.AddComponent<ParticleSystem> ();

		// Stage enemies
		A_ZAKOkihon zk;
		GameObject zako = teki<A_ZAKOkihon> ("A_ZAKO", out zk);
		zk.T_kurage_cube = bubun<SkinnedMeshRenderer> ("T_kurage_cube", zako).gameObject;
		zk.baku = baku;
		zk.item = jueru;
		// Each life value is the number of hits, or of damage, the enemy takes, set on the
		// template and copied into each instance.
		zk.life = 12;
		zk.otoa = oto ("otoa");
		zako.AddComponent<BoxCollider> ().size = new Vector3 (1.5f, 1.5f, 2f);

		Tgaikotusc ga;
		GameObject gaikotu = teki<Tgaikotusc> ("gaikotu", out ga);
		ga.T_gai_cube = bubun<SkinnedMeshRenderer> ("T_gai_cube", gaikotu).gameObject;
		ga.tama = tamaa;
		ga.baku = baku;
		ga.item = jueru;
		ga.life = 9;
		ga.otoa = oto ("otoa");
		gaikotu.AddComponent<SphereCollider> ().radius = 0.8f;

		Tmusisc mu;
		GameObject musi = teki<Tmusisc> ("musi", out mu);
		mu.T_musi_cube = bubun<MeshRenderer> ("T_musi_cube", musi).gameObject;
		// The laser is made as a template under tana and then moved under musi, so each copy of
		// musi carries its own laser.
		mu.lazaM = kata ("lazaM", "tekitama");
		mu.lazaM.transform.parent = musi.transform;
		mu.lazaM.AddComponent<MeshRenderer> ().enabled = false;
		CapsuleCollider lm = mu.lazaM.AddComponent<CapsuleCollider> ();
		lm.enabled = false;
		// Along x with height 10 and radius 1, its trigger box is 10 long and 2 thick before
		// scaling. It starts disabled and hits nothing until its collider is enabled.
		lm.direction = 0;
		lm.height = 10f;
		lm.radius = 1f;
		mu.lazaM.AddComponent<ParticleSystem> ().enableEmission = false;
		mu.baku = baku;
		mu.item = jueru;
		mu.life = 15;
		mu.otoa = oto ("otoa");
		mu.otolaza = oto ("otolaza");
		musi.AddComponent<BoxCollider> ().size = new Vector3 (1.5f, 1f, 2f);

		Trobosc ro;
		GameObject robo = teki<Trobosc> ("robo", out ro);
		ro.T_robo_cube = bubun<SkinnedMeshRenderer> ("T_robo_cube", robo).gameObject;
		ro.tama = tamaa;
		ro.laza = laza;
		ro.baku = baku;
		ro.item = haato;
		ro.life = 150;
		ro.otoa = oto ("otoa");
		ro.otopi = oto ("otopi");
		robo.AddComponent<BoxCollider> ().size = new Vector3 (2f, 2f, 3f);
		robo.AddComponent<Animator> ();

		Tmedamasc me;
		GameObject medama = teki<Tmedamasc> ("medama", out me);
		me.T_medama_cube = bubun<SkinnedMeshRenderer> ("T_medama_cube", medama).gameObject;
		me.tama = tamaa;
		me.baku = baku;
		me.item = jueru;
		me.life = 6;
		me.otoa = oto ("otoa");
		medama.AddComponent<SphereCollider> ().radius = 0.7f;

		Tkuragelifesc kl;
		GameObject kuragelife = teki<Tkuragelifesc> ("kuragelife", out kl);
		kl.T_kuragel_cube = bubun<SkinnedMeshRenderer> ("T_kuragel_cube", kuragelife).gameObject;
		kl.baku = baku;
		kl.item = jueru;
		kl.life = 12;
		kl.otoa = oto ("otoa");
		kuragelife.AddComponent<SphereCollider> ().radius = 0.8f;

		// The mid boss; its laser is placed as it stands in its laser phase (turned -130, scale 1.5), reaching left.
		Tbosssc bo;
		GameObject bosu = teki<Tbosssc> ("bosu", out bo);
		bosu.transform.localRotation = Quaternion.Euler (new Vector3 (0f, -130f, 0f));
		bosu.transform.localScale = new Vector3 (1.5f, 1.5f, 1.5f);
		bo.T_boss_cube = bubun<SkinnedMeshRenderer> ("T_boss_cube", bosu).gameObject;
		// Built the same way as musi's laser: first a template, then placed and moved under the
		// boss.
		bo.lazaI = kata ("lazaI", "tekitama");
		bo.lazaI.transform.localPosition = new Vector3 (-10f, 0f, 0f);
		bo.lazaI.transform.parent = bosu.transform;
		bo.lazaI.AddComponent<MeshRenderer> ().enabled = false;
		CapsuleCollider li = bo.lazaI.AddComponent<CapsuleCollider> ();
		li.enabled = false;
		li.direction = 0;
		// The capsule keeps the default radius of 0.5, so it is 16 long on x and 1 thick.
		li.height = 16f;
		bo.lazaI.AddComponent<ParticleSystem> ().enableEmission = false;
		bo.tamaa = tamaa;
		bo.koori = koori;
		bo.baku = baku;
		bo.bakubosu = bakubosu;
		bo.item = haato;
		bo.life = 9000;
		bo.otoa = oto ("otoa");
		bo.otobaku = oto ("otobaku");
		bo.otokoori = oto ("otokoori");
		bo.otolaza = oto ("otolaza");
		bo.ototama = oto ("ototama");
		bosu.AddComponent<SphereCollider> ().radius = 1.5f;
		// The boss's body collider starts disabled, so it can neither be shot nor touch the ship
		// until it is enabled. The same holds for Tken, kurage and gomori below.
		bosu.GetComponent<SphereCollider> ().enabled = false;
		bosu.AddComponent<Animator> ();

		// The final boss's parts
		Tken tk;
		GameObject Tken = teki<Tken> ("Tken", out tk);
		tk.G_ken = bubun<MeshRenderer> ("G_ken", Tken).gameObject;
		tk.tamab = tamab;
		tk.lazak = lazak;
		tk.bakuA = baku;
		tk.item = jueru;
		tk.life = 90;
		tk.otoa = oto ("otoa");
		tk.otolaza = oto ("otolaza");
		tk.ototama = oto ("ototama");
		Tken.AddComponent<BoxCollider> ().size = new Vector3 (2f, 1.2f, 2f);
		Tken.GetComponent<BoxCollider> ().enabled = false;

		Tkurage ku;
		GameObject kurage = teki<Tkurage> ("kurage", out ku);
		ku.T_kurage_cube = bubun<SkinnedMeshRenderer> ("T_kurage_cube", kurage).gameObject;
		ku.baku = baku;
		ku.item = haato;
		ku.life = 120;
		ku.otoa = oto ("otoa");
		kurage.AddComponent<SphereCollider> ().radius = 1.5f;
		kurage.GetComponent<SphereCollider> ().enabled = false;

		Tkurageko kk;
		GameObject kurageko = teki<Tkurageko> ("kurageko", out kk);
		kk.T_kurage_cube = bubun<SkinnedMeshRenderer> ("T_kurage_cube", kurageko).gameObject;
		kk.baku = baku;
		kk.life = 4;
		kk.otoa = oto ("otoa");
		kurageko.AddComponent<SphereCollider> ().radius = 0.6f;
		kurageko.AddComponent<ParticleSystem> ();

		Gop go;
		GameObject gop = teki<Gop> ("gop", out go);
		go.Gop0 = bubun<MeshRenderer> ("Gop0", gop).gameObject;
		go.laza = kata ("laza", "tekitama");
		go.laza.transform.parent = gop.transform;
		go.laza.transform.localRotation = Quaternion.Euler (new Vector3 (0f, 0f, 90f));
		go.laza.AddComponent<MeshRenderer> ().enabled = false;
		go.laza.AddComponent<BoxCollider> ().enabled = false;
		go.laza.AddComponent<ParticleSystem> ().enableEmission = false;
		go.baku = baku;
		go.item = jueru;
		go.life = 60;
		go.otoa = oto ("otoa");
		go.otobotan = oto ("otobotan");
		go.otolaza = oto ("otolaza");
		gop.AddComponent<SphereCollider> ().radius = 0.8f;

		// The final boss
		teki_gomorisc gs;
		GameObject gomori = teki<teki_gomorisc> ("gomori", out gs);
		// This child has the same name as its parent, so a lookup of gomori by name could return
		// either one.
		gs.gomori = bubun<SkinnedMeshRenderer> ("gomori", gomori).gameObject;
		gs.gomori.GetComponent<SkinnedMeshRenderer> ().enabled = false;
		gs.gomoripar = bubun<ParticleSystem> ("gomoripar", gomori).gameObject;
		gs.gomoripar.GetComponent<ParticleSystem> ().enableEmission = false;
		gs.Tken = Tken;
		gs.tamaa = tamaa;
		gs.tamab = tamab;
		gs.tamax = tamax;
		gs.tamamage = tamamage;
		gs.lazaD = lazaD;
		gs.lazaO = lazaO;
		gs.bakudan = bakudan;
		gs.honoox = honoox;
		gs.kurage = kurage;
		gs.kurageko = kurageko;
		gs.gop = gop;
		gs.bakubosu = bakubosu;
		gs.bakupaa = bakupaa;
		gs.otoa = oto ("otoa");
		gs.otohi = oto ("otohi");
		gs.otolaza = oto ("otolaza");
		gs.otopi = oto ("otopi");
		gs.ototama = oto ("ototama");
		gs.ototame = oto ("ototame");
		gomori.AddComponent<BoxCollider> ().size = new Vector3 (2.5f, 4f, 3f);
		gomori.GetComponent<BoxCollider> ().enabled = false;
		gomori.AddComponent<Animator> ();

		// The round
		GameObject popset = kata ("popset", "Default");
		// The round itself is a template too, handed to canvassc. The eight enemy templates fill
		// popsetsc's eight spawn fields.
		popsetsc ps = popset.AddComponent<popsetsc> ();
		ps.zako = zako;
		ps.gaikotu = gaikotu;
		ps.musi = musi;
		ps.robo = robo;
		ps.medama = medama;
		ps.kuragelife = kuragelife;
		ps.bosu = bosu;
		ps.gomori = gomori;
		tekiup up = popset.AddComponent<tekiup> ();
		up.bloomjiki = bloomjiki;
		up.yousei = yousei;
		// kaisi is set to true on the template, so every copy of popset starts with it set.
		up.kaisi = true;

		// The screen: canvassc and its images
		gamen = new GameObject ("gamen", typeof (RectTransform));
		canvassc c = gamen.AddComponent<canvassc> ();
		gamen.AddComponent<AudioSource> ();
		c.otostart = oto ("otostart");
		c.otoduel = oto ("otoduel");
		c.otoa = oto ("otoa");
		c.otob = oto ("otob");
		c.popset = popset;
		c.rogo = gazou ("rogo", true, 0f, 0f);
		c.title = gazou ("title", true, 0f, 40f);
		c.Tbotan = gazou ("Tbotan", true, 0f, -120f);
		c.Tbotan.AddComponent<tenmetusc> ().ten = true;
		c.lifemoji = gazou ("lifemoji", false, -300f, 220f);
		c.lifewaku = gazou ("lifewaku", false, -200f, 220f);
		// The bar: lifebaa is scaled to the life, its image lifegeeji is shown with the round.
		c.lifebaa = new GameObject ("lifebaa", typeof (RectTransform));
		// lifebaa has no RawImage of its own and is never listed by joutai. lifegeeji at local 0,0
		// follows lifebaa's position and scale.
		c.lifebaa.transform.parent = gamen.transform;
		c.lifebaa.transform.localPosition = new Vector3 (-250f, 220f, 0f);
		c.lifegeeji = gazou ("lifegeeji", false, 0f, 0f);
		c.lifegeeji.transform.parent = c.lifebaa.transform;
		// One set of ten digit textures is shared by all five digits.
		Texture[] kazu = new Texture[10];
		for (int i = 0; i < 10; i++) {
			kazu [i] = e ("kazu" + i);
		}
		GameObject[] keta = new GameObject[5];
		string[] namae = { "tensuub", "tensuuc", "tensuud", "tensuue", "tensuuf" };
		for (int i = 0; i < 5; i++) {
			// The digits stand right to left at x 280, 260, 240, 220 and 200. Each one starts
			// showing zero and holds all ten textures to pick from.
			keta [i] = gazou (namae [i], true, 280f - 20f * i, 220f);
			keta [i].GetComponent<RawImage> ().texture = kazu [0];
			tensuusc ts = keta [i].AddComponent<tensuusc> ();
			ts.kazu0 = kazu [0];
			ts.kazu1 = kazu [1];
			ts.kazu2 = kazu [2];
			ts.kazu3 = kazu [3];
			ts.kazu4 = kazu [4];
			ts.kazu5 = kazu [5];
			ts.kazu6 = kazu [6];
			ts.kazu7 = kazu [7];
			ts.kazu8 = kazu [8];
			ts.kazu9 = kazu [9];
		}
		c.tensuub = keta [0];
		c.tensuuc = keta [1];
		c.tensuud = keta [2];
		c.tensuue = keta [3];
		c.tensuuf = keta [4];
		c.duel = gazou ("duel", false, 0f, 0f);
		// The banner is stretched to the full 640 width, with a height of 0.
		c.duel.GetComponent<RectTransform> ().sizeDelta = new Vector2 (640f, 0f);
		c.gameover = gazou ("gameover", false, 0f, 0f);
		// EDbloom starts enabled but at y 800, above the top edge, so joutai leaves it out while
		// it stays there.
		c.EDbloom = gazou ("EDbloom", true, 100f, 800f);
		c.EDscore = gazou ("EDscore", false, 0f, 100f);
		c.EDlife = gazou ("EDlife", false, 0f, 60f);
		c.EDhbonus = gazou ("EDhbonus", false, 0f, 20f);
		c.EDrank = gazou ("EDrank", false, -60f, 30f);
		c.EDtotitle = gazou ("EDtotitle", false, 0f, -180f);
		c.EDtotitle.AddComponent<tenmetusc> ();
		c.EDs = gazou ("EDs", false, 0f, 0f);
		c.konmoji = gazou ("konmoji", false, 0f, 40f);
		c.konhaato = gazou ("konhaato", false, -144f, -20f);
		// The rank images are templates under tana, off the scene, and are given to canvassc.
		c.ranks = rank ("ranks");
		c.ranka = rank ("ranka");
		c.rankb = rank ("rankb");
		c.rankc = rank ("rankc");
		c.rankd = rank ("rankd");
		return gamen;
	}

	/// <summary>
	/// A rank image held under the inactive tana, not under gamen, so it is never shown.
	/// </summary>
	static GameObject rank (string name) {
		GameObject o = new GameObject (name, typeof (RectTransform));
		o.AddComponent<RawImage> ();
		o.transform.parent = tana.transform;
		return o;
	}
}
