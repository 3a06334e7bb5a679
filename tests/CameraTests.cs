/*
 * Runs the follow camera, its shake codes, the end shake, the role-select poses and two follow
 * helpers one frame at a time. Each test sets fields or statics on the components, steps frames or
 * seconds, then checks positions and angles to three places.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The cameras.
public class CameraTests : World
{
	/// <summary>
	/// shakeHit is static, so a value left by an earlier test would start a shake in this one.
	/// </summary>
	public CameraTests() { cameraControl.shakeHit = 0; }

	[Fact]
	public void CameraFollowsAtAHeightByFacingOrZoom()
	{
		new creatNewGame().p1Set();
		Scenes.Register();
		Engine.Scene("mission_1", () => Scenes.Mission(null));
		Engine.LoadLevel("mission_1");
		cameraControl cam = Scenes.mission.camera;
		// With a high heightDamping, one frame brings the height in line before each check. It is
		// set back to 1 for the shake part.
		cam.heightDamping = 50;
		Engine.Frame();
		GameObject hero = GameObject.Find("p1");
		Vector2[] sticks = { new Vector2(0, 1), new Vector2(1, 0), new Vector2(-0.5f, 1), new Vector2(0, -1), new Vector2(-1, 0.2f) };
		// The expected drop from camera to hero is 14 when the stick points mostly along +y, as
		// (0,1) and (-0.5,1) do, and 9 otherwise, even for (-1,0.2).
		float[] heights = { 14, 9, 14, 9, 9 };
		for (int i = 0; i < sticks.Length; i++)
		{
			EasyJoystick.Move(sticks[i]);
			EasyJoystick.Release();
			Engine.Frame();
			Vector3 d = hero.transform.position - cam.transform.position;
			Assert.Equal(heights[i], -d.y, 3);
			// Whatever the facing, the camera stays 11 from the hero on the ground plane.
			Assert.Equal(11, new Vector2(d.x, d.z).magnitude, 3);
			BossTests.Faces(cam.gameObject, hero.transform.position);
		}
		for (int i = 1; i <= 3; i++)
		{
			cameraControl.zoomIn = i;
			Engine.Frame();
			// zoomIn 1, 2 and 3 put the camera 0, 6 and 30 above the hero.
			Assert.Equal(new[] { 0, 6, 30 }[i - 1], cam.transform.position.y - hero.transform.position.y, 3);
		}

		// Skill 3 asks for a shake on every step; one lift of 5 runs at a time.
		cameraControl.zoomIn = 0;
		Engine.Frame();
		cam.heightDamping = 1;
		p1Control p1 = hero.GetComponent<p1Control>();
		p1.sp = 100;
		Click(GameObject.Find("/UI Root/p1Button/p1_skill_3"));
		float lift = 0;
		for (int i = 0; hero.GetComponent<Animation>().IsPlaying("p1Skill3"); i++)
		{
			Assert.True(i < 2000);
			Engine.Frame();
			// This keeps the largest rise above the plain cam.height seen on any frame, so one
			// shake of up to 5 passes.
			lift = System.Math.Max(lift, cam.transform.position.y - hero.transform.position.y - cam.height);
		}
		Assert.InRange(lift, 0.5f, 5);
	}

	[Fact]
	public void ShakeCodesLiftTheCameraOnceAndTheEndShakeGoesBack()
	{
		// zoomIn is set before the camera exists, and the first frame must clear it to 0.
		cameraControl.zoomIn = 3;
		GameObject cam = Make<cameraControl>("Main Camera").gameObject;
		Engine.Frame();
		Assert.Equal(0, cameraControl.zoomIn);
		float[] lift = { 1.5f, 1, 5, 10, 2, 0.25f, 3 };
		for (int code = 1; code <= 7; code++)
		{
			// y is read again each round, so each code's lift is measured from where the previous
			// code left the camera.
			float y = cam.transform.position.y;
			cameraControl.shakeHit = code;
			Engine.Frame();
			Assert.Equal(0, cameraControl.shakeHit);
			Engine.Seconds(5.1f);
			Assert.Equal(lift[code - 1], cam.transform.position.y - y, 3);
		}

		endCameraShake end = Make<endCameraShake>("end");
		end.Normal_Camera = cam;
		end.NGUI_Camera = new GameObject("NGUI Camera");
		Engine.Seconds(0.76f);
		// After 0.76 s the NGUI camera sits near z 0.5, and 0.6 s later the main camera is back at
		// z 0.
		Assert.Equal(0.5f, end.NGUI_Camera.transform.position.z, 1);
		Engine.Seconds(0.6f);
		Assert.Equal(0, cam.transform.position.z, 3);
	}

	[Fact]
	public void SelectRolePosesAndTheHelpersFollow()
	{
		SelectRole select = Make<SelectRole>("select");
		Animation idle = select.gameObject.AddComponent<Animation>();
		idle.AddClip("idle", 2);
		select.gameObject.AddComponent<idle_selectRole>();
		Engine.Frame();
		Vector3[] pose = { new Vector3(0.1f, 2.2f, -23.4f), new Vector3(0.7f, 2.2f, -14.5f) };
		Assert.Equal(0.3f, idle.Cast<AnimationState>().First().speed);
		BossTests.Near(pose[0], select.transform.position);
		select.role = 1;
		select.t = 0.1f;
		Engine.Seconds(1);
		BossTests.Near(pose[1], select.transform.position);
		Assert.Equal(146, select.transform.eulerAngles.y, 2);
		select.role = 2;
		// role 2 wraps to 0, and the later -1 brings back the second pose.
		Engine.Frames(2);
		Assert.Equal(0, select.role);
		BossTests.Near(pose[0], select.transform.position);
		Assert.Equal(39, select.transform.eulerAngles.y, 2);
		select.role = -1;
		Engine.Frames(2);
		BossTests.Near(pose[1], select.transform.position);

		GameObject target = new GameObject("target");
		FollowTarget follow = Make<FollowTarget>("follow");
		follow.target = target.transform;
		follow.z = 2;
		Engine.Frame();
		target.transform.localPosition = new Vector3(1, 0, 0);
		Engine.Frame();
		// With z at 2, moving the target to x 1 leaves the follower at x -2.
		Assert.Equal(-2, follow.transform.position.x, 3);

		rotationFix fix = Make<rotationFix>("fix");
		fix.centerRotation = target;
		target.transform.rotation = Quaternion.Euler(0, 0, 90);
		Engine.Frame();
		Assert.Equal(270, fix.transform.eulerAngles.z, 1);
	}
}
