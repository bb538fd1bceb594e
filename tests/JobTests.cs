// One test a job of ../shared/JOBS.md.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class JobTests
{
	[Fact]
	public void J10_TimerShowsTheSecondsSinceTheLevelLoaded ()
	{
		Text text = null;
		Engine.loader = level => {
			GameObject timer = new GameObject ("Timer");
			text = timer.AddComponent<Text> ();
			timer.AddComponent<Timer> ();
		};
		Engine.Load (0);
		for (int frame = 0; frame < 60; frame++)
			Engine.Step (1f / 60f);
		Assert.Equal ("1.0", text.text);
	}
}
