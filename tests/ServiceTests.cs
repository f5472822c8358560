/*
 * Checks three services outside the scenes: MaterialFactory's per-shader cache and its disposal,
 * ExampleWheelController spinning a Rigidbody from the arrow keys and writing _MotionAmount to a
 * renderer, and the purchase manager's handling of a refused receipt.
 */
using System;
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.Purchasing;
using Xunit;

public class ServiceTests
{
	[Fact]
	public void MaterialFactoryKeepsOneMaterialPerShaderAndDestroysThem()
	{
		World.Start();
		MaterialFactory factory = new MaterialFactory();
		Material color = factory.Get("Unlit/Color");
		Assert.Same(color, factory.Get("Unlit/Color"));
		Assert.Equal("PostFX - Color", color.name);
		Material standard = factory.Get("Standard");
		Assert.NotSame(color, standard);
		// An unknown shader name throws ArgumentException instead of returning a material.
		Assert.Throws<ArgumentException>(() => factory.Get("Hidden/Missing"));
		factory.Dispose();
		Host.Frame();
		// Dispose destroys both materials, and each converts to false once the frame has ended.
		Assert.False(color || standard);
		// Dispose also empties the cache, so the next Get builds a new material.
		Assert.NotSame(color, factory.Get("Unlit/Color"));
	}

	[Fact]
	public void WheelTurnsWithTheArrowKeysAndShowsItsMotion()
	{
		World.Start();
		GameObject wheel = new GameObject("Wheel");
		wheel.AddComponent<Rigidbody>();
		ExampleWheelController c = wheel.AddComponent<ExampleWheelController>();
		c.acceleration = 50;
		c.motionVectorRenderer = new GameObject("Blur").AddComponent<Renderer>();
		int motion = Shader.PropertyToID("_MotionAmount");
		Host.SetKey(KeyCode.UpArrow, true);
		Host.Wait(0.2f);
		// The motion amount grows with spin: about 0.1 after 0.2 s at acceleration 50, held at
		// 0.25 later, and -0.25 once the wheel is reversed.
		Assert.InRange(c.motionVectorRenderer.material.GetFloat(motion), 0.08f, 0.11f);
		Host.Wait(1);
		Assert.Equal(0.25f, c.motionVectorRenderer.material.GetFloat(motion));
		Host.SetKey(KeyCode.UpArrow, false);
		Host.SetKey(KeyCode.DownArrow, true);
		Host.Wait(2);
		Assert.True(wheel.GetComponent<Rigidbody>().angularVelocity.x > 30);
		Assert.Equal(-0.25f, c.motionVectorRenderer.material.GetFloat(motion));
	}

	[Fact]
	public void RefusedReceiptsUnlockNothing()
	{
		World.Start();
		// ProcessPurchase still returns Complete for this forged payload, but credits stay at the
		// 10 of a fresh save and creditsBought stays 0.
		Product bought = new Product(new ProductDefinition("sbsf_1000credits", ProductType.Consumable), "{\"Store\":\"GooglePlay\",\"Payload\":\"forged\"}");
		Assert.Equal(PurchaseProcessingResult.Complete, Daemon.iapManager.ProcessPurchase(new PurchaseEventArgs(bought)));
		Assert.Equal(10f, Player.stats["credits"]);
		Assert.Equal(0f, Player.stats["creditsBought"]);
	}
}
