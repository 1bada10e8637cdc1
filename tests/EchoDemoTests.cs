/*
 * Runs the EchoDemo scene in short timed waits and checks four things: a ship hit until it is
 * turned off, a draining shield, a sphere swapping materials and a scroller that reverses. The
 * polling loops each stop at a time limit, so a behaviour that never happens fails there instead
 * of looping forever.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class EchoDemoTests
{
	static ShotBrain[] MissilesAt(SpaceShipBrain ship)
	{
		return UnityEngine.Object.FindObjectsOfType(typeof(ShotBrain)).Cast<ShotBrain>().Where(m => m.targetTransform == ship.transform).ToArray();
	}

	[Fact]
	public void ShipIsTurnedOffAfterEighthHitAndNoLongerTargeted()
	{
		Play.Start("EchoDemo");
		SpaceShipBrain ship = Play.Find<SpaceShipBrain>("Ship1"), other = Play.Find<SpaceShipBrain>("Ship2");
		Play.Do("wait 0.1");
		Assert.Equal(8, ship.hitPoints);
		for (; ship.gameObject.activeSelf; Play.Do("wait 0.02"))
		{
			Assert.True(Time.time < 30, "the ship was not turned off");
			Assert.True(ship.hitPoints > 0);
		}
		Assert.Equal(0, ship.hitPoints);
		// Missiles flying at it when it went off may still be out; no new one is sent its way.
		ShotBrain[] before = MissilesAt(ship);
		Play.Do("wait 5");
		// The subset check passes only if every missile aimed at the ship five seconds later was
		// already in the earlier set.
		Assert.Subset(before.ToHashSet(), MissilesAt(ship).ToHashSet());
		// The other ship is still being fired at, which shows missiles are still being launched at
		// all.
		Assert.NotEmpty(MissilesAt(other));
	}

	[Fact]
	public void ShieldDownStartsWhenEnergyRunsOut()
	{
		Play.Start("EchoDemo");
		var shield = Play.Find<ShieldBrain>("Shield");
		Play.Do("wait 0.1");
		Assert.Equal(1, shield.shieldEnergy);
		for (; shield.shieldEnergy > 0; Play.Do("wait 0.02"))
		{
			Assert.True(Time.time < 60, "the shield's energy never ran out");
			Assert.False(shield.renderer.material.values.ContainsKey("_ShieldDown"));
		}
		Play.Do("wait 0.5");
		Assert.True(shield.renderer.material.GetFloat("_ShieldDown") > 0);
	}

	[Fact]
	public void SphereSwapsMaterialAtTwoAndBackAtSeven()
	{
		Play.Start("EchoDemo");
		var sphere = Play.Find<SphereBrain>("SphereBrain");
		Material own = sphere.renderer.material, second = sphere.swapMaterial;
		// The waits land at 1.9, 2.2, 6.8 and 7.2 seconds, bracketing the swap at two and the swap
		// back at seven.
		Play.Do("wait 1.9");
		Assert.Same(own, sphere.renderer.material);
		Play.Do("wait 0.3");
		Assert.Same(second, sphere.renderer.material);
		Play.Do("wait 4.6");
		Assert.Same(second, sphere.renderer.material);
		Play.Do("wait 0.4");
		Assert.Same(own, sphere.renderer.material);
	}

	[Fact]
	public void ScrollBrain3RunsBackwardsAfterSixSeconds()
	{
		Play.Start("EchoDemo");
		var scroll = Play.Find<ScrollBrain3>("ScrollBrain3");
		// Frames go down the texture: the frame is how far the offset has moved from the top.
		Func<int> frame = () => (int)Math.Round((0.25f - scroll.renderer.material.mainTextureOffset.y) * 256);
		Func<int> step = () =>
		{
			int from = frame();
			Play.Do("wait 0.1");
			// Wraps the change into -128..127 because the offset wraps round the texture: from
			// frame 250 to frame 0 the change is -250, and (-250 % 256 + 384) % 256 - 128 = 6
			// frames forward; the +384 makes the negative C# remainder positive.
			return ((frame() - from) % 256 + 384) % 256 - 128;
		};
		Play.Do("wait 5");
		Assert.True(step() > 0);
		Play.Do("wait 2");
		Assert.True(step() < 0);
	}
}
