using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JuegoTests : Prueba {
	[Fact]
	public void LosColoresDelAssetPasanALaMalla() {
		var malla = new Mesh { colors = new[] { new Color(0, 0, 0) } };
		var colores = new[] { new Color(1, 0, 0), new Color(0, 1, 0) };
		var casa = Objeto("casa");
		casa.AddComponent<MeshFilter>().sharedMesh = malla;
		casa.AddComponent<VertexColorInitilizer>().vertexColor = new VertexColor { colors = colores };
		// This mesh already holds colores and its asset has an empty color list, so the
		// Assert.Same on otra checks that an empty asset leaves the mesh's colors as they were.
		var otra = new Mesh { colors = colores };
		var vacia = Objeto("vacia");
		vacia.AddComponent<MeshFilter>().sharedMesh = otra;
		vacia.AddComponent<VertexColorInitilizer>().vertexColor = new VertexColor { colors = new Color[0] };
		Escena.Frame(1 / 60f);
		// Assert.Same compares references, so the asset's own array must end up on the mesh, not a
		// copy of it.
		Assert.Same(colores, malla.colors);
		Assert.Same(colores, otra.colors);
	}

	[Fact]
	public void AparecenEnemigosCadaSpawnTime() {
		var zombi = Objeto("zombi");
		// Instantiate copies the active flag, so the template and every copy stay inactive; Copias
		// still finds the copies because it scans Escena.Objetos by name.
		zombi.SetActive(false);
		var puntos = new[] { Objeto("p1").transform, Objeto("p2").transform };
		puntos[1].position = new Vector3(5, 0, 0);
		var manager = Objeto("manager").AddComponent<EnemigosManager>();
		manager.enemy = zombi;
		manager.spawnPoints = puntos;
		manager.spawnTime = 1;
		// This second manager has no enemy and runs in the same frames. The counts below show it
		// must add no copies, and an exception from it would surface through Escena.Frame and fail
		// the test.
		var sinEnemigo = Objeto("sin enemigo").AddComponent<EnemigosManager>();
		sinEnemigo.spawnPoints = puntos;
		sinEnemigo.spawnTime = 1;
		// Frames(0.9f) stays short of the one-second spawnTime, Frames(0.2f) crosses it, and one
		// more second must bring the second copy.
		Frames(0.9f);
		Assert.Empty(Copias());
		Frames(0.2f);
		Assert.Contains(Assert.Single(Copias()).transform.position, puntos.Select(p => p.position));
		Frames(1);
		Assert.Equal(2, Copias().Count());
	}
	static IEnumerable<GameObject> Copias() => Escena.Objetos.Where(o => o.name == "zombi(Clone)");

	[Fact]
	public void LaBarraDeVidaSigueAVida() {
		var frente = Objeto("frente").transform;
		Objeto("barra").AddComponent<HealthBar>().ForegroundSprite = frente;
		// Vida is static and Prueba does not reset it, so the test sets it before each frame. The
		// foreground's x scale is expected to be 1 at 30 and 0.5 at 50.
		HealthBar.Vida = 30;
		Escena.Frame(1 / 60f);
		Assert.Equal(1, frente.localScale.x);
		HealthBar.Vida = 50;
		Escena.Frame(1 / 60f);
		Assert.Equal(0.5f, frente.localScale.x);
	}

	[Fact]
	public void ElArmaSoloHiereEnemigos() {
		var arma = Objeto("arma");
		arma.AddComponent<armaplayer>();
		// Only the object tagged Enemy may lose life; the one tagged vecino carries the same
		// zombie script and must keep 2.
		var enemigo = Objeto("zombi", "Enemy");
		enemigo.AddComponent<zombie>().vida = 2;
		var vecino = Objeto("vecino", "vecino");
		vecino.AddComponent<zombie>().vida = 2;
		// The collider itself is the message argument, because Llama passes the value to a method
		// that takes one parameter.
		arma.SendMessage("OnTriggerEnter", vecino.AddComponent<BoxCollider>());
		arma.SendMessage("OnTriggerEnter", enemigo.AddComponent<BoxCollider>());
		Assert.Equal(2, vecino.GetComponent<zombie>().vida);
		Assert.Equal(1, enemigo.GetComponent<zombie>().vida);
		arma.SendMessage("OnTriggerEnter", enemigo.GetComponent<BoxCollider>());
		Assert.True(enemigo == null);
	}

	[Fact]
	public void CadaGolpeALaCajaSuena() {
		var caja = Objeto("caja");
		caja.AddComponent<AudioSource>();
		caja.AddComponent<golpecaja>().Golpe = Escenas.Clip("golpe");
		var golpe = new Collision { gameObject = Objeto("jugador", "Player") };
		// Sending the same collision twice must record two clips on the box's AudioSource, so
		// there is no one-time guard.
		caja.SendMessage("OnCollisionEnter", golpe);
		caja.SendMessage("OnCollisionEnter", golpe);
		Assert.Equal(new[] { "golpe", "golpe" }, Sonidos(caja));
	}

	[Fact]
	public void ElInventarioDesbloqueaLoEncontrado() {
		var objetos = new[] { "hojapapel", "telefono", "llaveverde" };
		var go = Objeto("inventario");
		go.SetActive(false);
		var inv = go.AddComponent<inventario>();
		inv.imagenes = objetos.Select(o => Objeto("hueco").AddComponent<Image>()).ToArray();
		inv.imagenes_desb = objetos.Select(o => new Sprite { name = o }).ToArray();
		inv.candado = new Sprite { name = "candado" };
		inv.Cartas = objetos.Select(o => Objeto(o)).ToArray();
		inv.TituloCarta = Objeto("titulo").AddComponent<Text>();
		inv.TituloCarta.text = "Nota";
		inv.TextoCarta = Objeto("texto").AddComponent<Text>();
		inv.TextoCarta.text = "Al principio";
		inv.Carta = Escenas.Panel("Carta");
		go.SetActive(true);
		Escena.Frame(1 / 60f);
		// The telefono card is destroyed, and switching the object off and on re-runs OnEnable.
		// Afterwards only that second slot must show its own sprite, and the others the padlock.
		UnityEngine.Object.Destroy(inv.Cartas[1]);
		go.SetActive(false);
		go.SetActive(true);
		Assert.Equal(new[] { "candado", "telefono", "candado" }, inv.imagenes.Select(i => i.sprite.name));
		// Here PulsaInventario takes 1 to 3 for slots 0 to 2. Button 2's card is gone, so its
		// title shows. Button 3's card, llaveverde, is still in the scene, so the title reads Item
		// not found.
		inv.PulsaInventario(2);
		Assert.True(inv.Carta.activeSelf);
		Assert.Equal("Smartphone", inv.TituloCarta.text);
		inv.PulsaInventario(3);
		Assert.Equal("Item not found", inv.TituloCarta.text);
		UnityEngine.Object.Destroy(inv.Cartas[0]);
		UnityEngine.Object.Destroy(inv.Cartas[2]);
		// Refresca is called directly once the last two cards are gone. Button 3 then shows KEY,
		// and button 1 leaves the title and text as the test first set them.
		inv.Refresca();
		inv.PulsaInventario(3);
		Assert.Equal("KEY", inv.TituloCarta.text);
		inv.PulsaInventario(1);
		Assert.Equal(("Nota", "Al principio"), (inv.TituloCarta.text, inv.TextoCarta.text));
	}

	[Fact]
	public void ElTelefonoSeMueveContraLaCamaraYEnciendeLaLinterna() {
		var camara = Objeto("camara", "MainCamera");
		camara.AddComponent<Camera>();
		camara.transform.localPosition = new Vector3(0.01f, 0.02f, 0);
		var telefono = Objeto("telefono");
		telefono.transform.localPosition = new Vector3(1, 2, 3);
		var mano = telefono.AddComponent<manotel>();
		mano.lu = Objeto("linterna").AddComponent<Light>();
		// The first frame runs Start and Update, the second only Update. The phone, placed at 1,
		// 2, 3, must then sit at x 0.4 and y 0, to four decimals.
		Escena.Frame(1 / 60f);
		Escena.Frame(1 / 60f);
		Assert.Equal(0.4, telefono.transform.localPosition.x, 4);
		Assert.Equal(0, telefono.transform.localPosition.y, 4);
		// Luz toggles the light: the first call turns the enabled light off and the second turns
		// it back on.
		mano.Luz();
		Assert.False(mano.lu.enabled);
		mano.Luz();
		Assert.True(mano.lu.enabled);
	}
}
