using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Prueba {
	readonly menuini menu;
	/// <summary>
	/// Prueba's constructor runs first and empties the scene; then the menu is built, and one frame
	/// runs its Start methods.
	/// </summary>
	public MenuTests() {
		menu = Escenas.Menu();
		Escena.Frame(1 / 60f);
	}
	/// <summary>
	/// Invoking onClick runs the listener that Escenas.Menu added, which sends the button's own
	/// name as a message to menuini.
	/// </summary>
	static void Pulsa(string boton) => GameObject.Find(boton).GetComponent<Button>().onClick.Invoke();
	static GoogleMobileAdsDemoScript Anuncios() => GameObject.Find("publicidadadmob").GetComponent<GoogleMobileAdsDemoScript>();

	[Fact]
	public void JugarPideAnuncioGritaOscureceYCargaElNivel1() {
		var anuncios = Anuncios();
		Pulsa("BtnPlay");
		Assert.Equal(new[] { "completo" }, anuncios.Mostrados);
		Assert.Equal(new[] { "GritoZombie" }, Sonidos(menu.gameObject));
		// After 0.1 s the dark panel must be partly faded in with no level requested yet; by 0.6 s
		// in all, level 1 must be requested.
		Frames(0.1f);
		Assert.InRange(menu.PanelOscuro.GetComponent<Image>().color.a, 0.1f, 0.7f);
		Assert.Equal(-1, Application.NivelCargado);
		Frames(0.5f);
		Assert.Equal(1, Application.NivelCargado);
	}

	[Fact]
	public void LaBrujaCargaElNivel2OMuestraElPremium() {
		// PlayerPrefs live in a static dictionary that Prueba does not clear, so the test sets
		// NivelBruja itself. A value of 0 must show PanelPremium and load nothing; 1 must load
		// level 2.
		PlayerPrefs.SetInt("NivelBruja", 0);
		Pulsa("BtnPlayWitch");
		Frames(1);
		Assert.True(menu.PanelPremium.activeSelf);
		Assert.Equal(-1, Application.NivelCargado);
		PlayerPrefs.SetInt("NivelBruja", 1);
		Pulsa("BtnPlayWitch");
		Frames(1);
		Assert.Equal(2, Application.NivelCargado);
		Assert.Equal(new[] { "GritoBruja" }, Sonidos(menu.gameObject));
	}

	[Fact]
	public void CadaEnlaceAbreSuUrlYSuena() {
		Assert.False(menu.ImgCandado.activeSelf);
		var enlaces = new[] { "BtnRate", "BtnTwitter", "BtnMasJuegos", "AbreAppEnduro", "AbreAppQR", "AbreAppMedidor" };
		// ToList runs the Select at once, pressing each button in order and reading the URL right
		// after its press. All six URLs must be different and non-null.
		var urls = enlaces.Select(boton => { Pulsa(boton); return Application.UrlAbierta; }).ToList();
		Assert.Equal("market://details?id=com.drabevel.neighbor", urls[0]);
		Assert.Equal(enlaces.Length, urls.Distinct().Count(url => url != null));
		Assert.All(enlaces, boton => Assert.Equal(new[] { "beep" }, Sonidos(GameObject.Find(boton))));
	}

	[Fact]
	public void AtrasDiceAdiosOscureceYSale() {
		Input.Pulsadas.Add(KeyCode.Escape);
		// One frame with Escape held must set the goodbye text without quitting yet; the quit must
		// come within the next second, together with a full-screen ad.
		Escena.Frame(1 / 60f);
		Assert.Equal("Bye!", menu.textosale.text);
		Assert.False(Application.Salido);
		Frames(1);
		Assert.True(Application.Salido);
		Assert.Contains("completo", Anuncios().Mostrados);
		Assert.Equal(-1, Application.NivelCargado);
	}

	[Fact]
	public void ElBannerSePideALos4SegundosYLaCompraPremiumLoQuita() {
		// At 3.9 s no banner has been asked for; two more seconds pass the 4-second mark.
		Frames(3.9f);
		Assert.Empty(Anuncios().Mostrados);
		Frames(2);
		Assert.Equal(new[] { "banner" }, Anuncios().Mostrados);
		menu.ImgCandado.SetActive(true);
		PlayerPrefs.SetInt("NivelBruja", 0);
		PlayerPrefs.SetInt("MuestraPubli", 1);
		// The purchase must hide all ads, remove PanelInfoPremium, set NivelBruja to 1 and
		// MuestraPubli to 0, and hide the padlock switched on above.
		menu.CompraPremiumRealizada();
		Assert.Empty(Anuncios().Mostrados);
		Assert.Null(GameObject.Find("PanelInfoPremium"));
		Assert.Equal((1, 0), (PlayerPrefs.GetInt("NivelBruja"), PlayerPrefs.GetInt("MuestraPubli")));
		Assert.False(menu.ImgCandado.activeSelf);
	}
}
