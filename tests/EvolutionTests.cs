using UnityEngine;
using Xunit;

/// <summary>Evolution into the super form, its blast, absorbing souls.</summary>
public class EvolutionTests : HeroWorld
{
	[Fact]
	public void HeroChargesEvolvesBlastsAndTurnsBack()
	{
		PlayerPrefs.SetInt("p1p2", 1);
		Mission(extra: () => Scenes.Add<absorbSoul>("absorbSoul"));
		GameObject enemy = Spawn("enemy/ai02", 0, 3), blast = Find("p1/evolutionBoomTri");
		ai02 ai = enemy.GetComponent<ai02>();
		ai.HP = 200;
		hero.sp = 100;
		Engine.Frame();
		Touch(blast, "OnTriggerStay", enemy.transform);
		Assert.Equal(200f, ai.HP);

		// 124 steps of charge: no moving, no collider, sp held at 0.
		Click(Ui("UI/UIVoice/evolution"));
		Engine.Frames(123);
		Vector3 at = hero.transform.position;
		EasyJoystick.Move(new Vector2(1, 0));
		Assert.Equal(0, Vector3.Distance(at, hero.transform.position), 3);
		Assert.False(hero.GetComponent<Collider>().enabled || hero.superMuscle);
		Assert.Equal(0f, hero.sp);
		Engine.Frame();
		Assert.True(hero.GetComponent<Collider>().enabled && hero.superMuscle);
		Assert.Equal(340f, hero.hp);
		Assert.NotNull(Ui("UI/buffTips/buff"));

		// The blast takes 2 a step from enemies in its area for 0.5 s.
		for (int i = 0; i < 30; i++)
		{
			Touch(blast, "OnTriggerStay", enemy.transform);
			Engine.Frame();
		}
		Assert.Equal(152f, ai.HP);

		// A hit in super form takes double p1_atk; sp stays 0 until the form ends at step 1500.
		Until(() => !hero.GetComponent<Animation>().IsPlaying("p1Evo"));
		Hit(enemy);
		Assert.Equal(132f, ai.HP);
		Engine.Frame();
		Assert.Equal(0f, hero.sp);
		Until(() => !hero.superMuscle);
		Assert.Equal(170f, hero.hp);
		Assert.Null(Ui("UI/buffTips/buff"));

		// Absorbing: a press turns it and its particles on, the release off.
		GameObject absorb = Find("absorbSoul");
		ParticleSystem particles = Find("p1/Particle/par_absorbSoul/par_absorbSoul2").GetComponent<ParticleSystem>();
		absorb.SendMessage("OnPress", true);
		Assert.True(gameControl.absorbSoul && particles.enableEmission);
		absorb.SendMessage("OnPress", false);
		Assert.False(gameControl.absorbSoul || particles.enableEmission);
	}
}
