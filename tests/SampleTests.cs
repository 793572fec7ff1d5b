/*
 * Checks the level 3 samples as the iTween stub drives them: the mover's ping-pong along x, the
 * rotator's overshoot past a quarter turn and its return, and the info link, which opens once.
 */
using UnityEngine;
using Xunit;

public class SampleTests : Driven {
	[Fact]
	public void MoveSampleEasesTwoAlongXAndBack() {
		// Positions of 0, 1, 2 and then 0 again trace one leg out and one leg back.
		Play(3, "wait 4");
		Assert.Equal(0, Find<MoveSample>().transform.position.x, 0.01f);
		Do("wait 25");
		Assert.Equal(1, Find<MoveSample>().transform.position.x, 0.01f);
		Do("wait 25");
		Assert.Equal(2, Find<MoveSample>().transform.position.x, 0.01f);
		Do("wait 50");
		Assert.Equal(0, Find<MoveSample>().transform.position.x, 0.01f);
	}

	[Fact]
	public void RotateSampleTurnsAQuarterWithOvershootAndBack() {
		Play(3, "wait 44");
		Assert.Equal(45, Angle(), 0.1f);
		Do("wait 20");
		Assert.True(Angle() > 90);
		Do("wait 5");
		Assert.Equal(90, Angle(), 0.1f);
		Do("wait 50");
		Assert.Equal(0, Angle(), 0.1f);
	}

	static float Angle() => Find<RotateSample>().transform.rotation.eulerAngles.x;

	[Fact]
	public void SampleInfoDrawsAndClickOpensTheLinkOnce() {
		Assert.Contains("[http://itween.pixelplacement.com]", Play(3, "show"));
		var o = Do("click http://itween.pixelplacement.com", "wait 2");
		Assert.Equal("open URL http://itween.pixelplacement.com\n", o);
	}
}
