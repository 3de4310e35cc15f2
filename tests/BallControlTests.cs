/*
 * Builds a scene through Host with a camera, a BallControl, and its parent and object. It then
 * moves the mouse and checks where the object lands relative to the parent at the origin.
 */
using UnityEngine;
using Xunit;

public class BallControlTests {
	[Fact]
	public void ObjFollowsTheMouseWithinRadiusOfParent(){
		BallControl control = null;
		Host.scenes["BallControl"] = () => {
			Scenes.Camera(new Vector3(0, 0, -10), 16);
			control = (BallControl)new GameObject("Control").AddComponent(typeof(BallControl));
			control.Parent = new GameObject("Parent").transform;
			control.Obj = new GameObject("Obj").transform;
		};
		Host.Start("BallControl");
		Program.Command("mouse 520 480");
		// (1.2, 1.6) lies 2 units from the origin, along the direction (0.6, 0.8).
		Assert.Equal(1.2f, control.Obj.position.x, 4);
		Assert.Equal(1.6f, control.Obj.position.y, 4);
		Program.Command("mouse 440 600");
		Assert.Equal(new Vector3(1, 1, 0), control.Obj.position);
	}
}
