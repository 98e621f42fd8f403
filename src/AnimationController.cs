/*
 * Drives a character Animator from movement calls: Walk and Stand bools for moving, an integer
 * Direction for facing, and IsDead for death. Parameter names are hashed once in Awake, so a
 * subclass that overrides Awake must call base.Awake before it uses the ids. The last facing is
 * kept both as a vector and as an integer, and CurrentDirectionImageOffset turns that integer into
 * a rotation.
 */
using UnityEngine;

public class AnimationController : MonoBehaviour
{
	[SerializeField]
	protected Animator animator;

	const string WALK = "Walk";
	const string STAND = "Stand";
	const string IS_DEAD = "IsDead";
	const string DIRECTIONAL_KEY = "Direction";
	protected int WALK_ID;
	protected int STAND_ID;
	protected int IS_DEAD_ID;
	protected int DIRECTIONAL_KEY_ID;

	/// <summary>
	/// Integer values written to the Direction parameter.
	/// </summary>
	protected const int TOP = 2;
	protected const int LEFT = 1;
	protected const int RIGHT = 3;
	protected const int DOWN = 0;


	protected static Vector2 ZERO = Vector2.zero;
	protected static Vector2 DOWN_DIRECTION = Vector2.down;
	protected static Vector2 RIGHT_DIRECTION = Vector2.left;
	protected static Vector2 LEFT_DIRECTION = Vector2.right;

	protected static Vector3 ATTACK_IMAGER_ROTATION_DOWN = new Vector3(0, 0, 0f);
	protected static Vector3 ATTACK_IMAGER_ROTATION_RIGHT = new Vector3(0, 0, 0f);
	protected static Vector3 ATTACK_IMAGER_ROTATION_LEFT = new Vector3(0, 180, 0f);
	protected static Vector3 ATTACK_IMAGER_ROTATION_TOP = new Vector3(0, 180, 0f);


	private int valueToSet;

	public Vector2 CurrentDirection{ get;internal set;}
	public Vector3 CurrentDirectionImageOffset
	{
		get
		{
			if (valueToSet == DOWN)
			{
				return ATTACK_IMAGER_ROTATION_DOWN;
			}
			if (valueToSet == RIGHT)
			{
				return ATTACK_IMAGER_ROTATION_RIGHT;
			}
			if (valueToSet == LEFT)
			{
				return ATTACK_IMAGER_ROTATION_LEFT;
			}
			return ATTACK_IMAGER_ROTATION_TOP;
		}
	}
	protected virtual void Awake()
	{
		// Starts facing down, which matches valueToSet's default of 0 (DOWN). A first request for
		// Vector2.down therefore changes nothing, and Direction is not written until a different
		// direction arrives.
		CurrentDirection = Vector2.down;
		WALK_ID = Animator.StringToHash(WALK);
		STAND_ID =Animator.StringToHash(STAND);
		IS_DEAD_ID = Animator.StringToHash(IS_DEAD);
		DIRECTIONAL_KEY_ID = Animator.StringToHash(DIRECTIONAL_KEY);
	}

	public void StartAnimationDirection(Vector2 _direction)
	{
		if(_direction == ZERO)
			return;
		//if direction is the same we don't want to updateanymore, because it would cancel the movement idle
		//so we can set direction at the startpoint and it will be needed to update it 
		//after Idle movement is complete
		if (CurrentDirection == _direction)
			return;
		CurrentDirection = _direction;
		SetMovementValueBasedOnDirection(CurrentDirection);
	}

	private void SetMovementValueBasedOnDirection(Vector2 _direction)
	{
		// Unity's Vector2 equality is approximate, so only vectors very close to the three axis
		// directions match; anything else, such as (0.7, 0.7), maps to TOP.
		if (_direction == DOWN_DIRECTION)
		{
			valueToSet = DOWN;
		}
		else if (_direction == RIGHT_DIRECTION)
		{
			valueToSet = RIGHT;
		}
		else if (_direction == LEFT_DIRECTION)
		{
			valueToSet = LEFT;
		}
		else
		{
			valueToSet = TOP;
		}
		animator.SetInteger(DIRECTIONAL_KEY_ID, valueToSet); 
	}
		

	/// <summary>
	/// These movement and death methods set Walk and Stand as opposites.
	/// </summary>
	public void StartMovement()
	{
		animator.SetBool(STAND_ID, false);
		animator.SetBool(WALK_ID, true);
	}

	public void StopMovement()
	{
		animator.SetBool(WALK_ID, false);
		animator.SetBool(STAND_ID, true);
	}

	public void IsDead()
	{
		animator.SetBool(WALK_ID, false);
		animator.SetBool(STAND_ID, true);
		animator.SetBool (IS_DEAD_ID, true);
	}

}
