// Stand-in for EasyTouch's joystick: the static move events with a MovingJoystick; the host moves
// and releases the stick.
using System;
using UnityEngine;

public class MovingJoystick
{
	public Vector2 joystickValue;

	/// <summary>The stick's angle from straight up, clockwise: up 0, right 90.</summary>
	public float Axis2Angle(bool inDegree)
	{
		double a = Math.Atan2(joystickValue.x, joystickValue.y);
		return (float)(inDegree ? a * 180 / Math.PI : a);
	}
}

public static class EasyJoystick
{
	public delegate void JoystickMoveHandler(MovingJoystick move);
	public static event JoystickMoveHandler On_JoystickMove;
	public static event JoystickMoveHandler On_JoystickMoveEnd;

	/// <summary>The host holds the stick at this value for one frame's move.</summary>
	public static void Move(Vector2 value)
	{
		if (On_JoystickMove != null) On_JoystickMove(new MovingJoystick { joystickValue = value });
	}

	/// <summary>The host lets go of the stick.</summary>
	public static void Release()
	{
		if (On_JoystickMoveEnd != null) On_JoystickMoveEnd(new MovingJoystick());
	}
}
