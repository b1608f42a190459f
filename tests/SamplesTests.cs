/*
 * Runs the Samples scene for three frames: Hello World prints once a frame, ABC is gone, a Crate
 * clone sits at the origin, and 10 to 20 each print once.
 */
using UnityEngine;
using Xunit;

public class SamplesTests
{
	[Fact]
	public void TheSampleScriptsRunInTheirScene()
	{
		Play.Start("Samples");
		Play.Run("wait 3");
		Assert.Equal(3, Play.Printed("Hello World"));
		Assert.Equal(1, Play.Printed("A dummy string"));
		Assert.Null(GameObject.Find("ABC"));
		Assert.Equal(Vector3.zero, GameObject.Find("Crate(Clone)").transform.position);
		for (var i = 10; i <= 20; i++)
			Assert.Equal(1, Play.Printed(i.ToString()));
		Assert.NotNull(GameObject.Find("SectionB"));
	}
}
