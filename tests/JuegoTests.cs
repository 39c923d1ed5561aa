using UnityEngine;
using Xunit;

public class JuegoTests : Prueba {
	[Fact]
	public void LaBarraDeVidaSigueAVida() {
		var frente = Objeto("frente").transform;
		Objeto("barra").AddComponent<HealthBar>().ForegroundSprite = frente;
		HealthBar.Vida = 30;
		Escena.Frame(1 / 60f);
		Assert.Equal(1, frente.localScale.x);
		HealthBar.Vida = 50;
		Escena.Frame(1 / 60f);
		Assert.Equal(0.5f, frente.localScale.x);
	}
}
