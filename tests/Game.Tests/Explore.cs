using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class Explore : Game
{
	readonly ITestOutputHelper o;
	public Explore(ITestOutputHelper o) { this.o = o; }

	[Fact]
	public void Launch()
	{
		Host.Start();
		o.WriteLine(Host.Show());
		Host.Wait(12);
		o.WriteLine(Host.Show());
	}

	[Fact]
	public void Mission()
	{
		Menu();
		o.WriteLine(Host.Show());
		Tap("PlayButton");
		o.WriteLine(Host.Show());
		Tap("Go");
		o.WriteLine(Host.Show());
		Tap("StartMission", 4);
		o.WriteLine(Host.Show());
		Tap("Button", 6);
		o.WriteLine(Host.Show());
		Host.Touch("Shoot");
		Host.Wait(20);
		o.WriteLine(Host.Show());
		Host.Release();
	}
}
