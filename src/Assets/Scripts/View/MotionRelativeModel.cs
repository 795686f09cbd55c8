using UnityEngine;

/// <summary>
/// Moves this object down each frame by speed × ProportionalityCoefficient × deltaTime, with the
/// model's speed capped at LimitSpeed.
/// </summary>
public class MotionRelativeModel : MonoBehaviour {

	public float ProportionalityCoefficient;
	private BigNumber _limitSpeed;
	public float LimitSpeed = 100;
	
	void Start () 
	{
		// Read once here, so changing LimitSpeed after Start has no effect.
		_limitSpeed = new BigNumber(LimitSpeed);
	}

	// Update is called once per frame
	void Update () {
		if (GameModel.Model.Speed > _limitSpeed)
		{
			transform.Translate(new Vector2(0, BigNumber.ConvertToFloat(-_limitSpeed * new BigNumber(ProportionalityCoefficient * Time.deltaTime))));
		}else
		{
			transform.Translate(new Vector2(0, BigNumber.ConvertToFloat(-GameModel.Model.Speed * new BigNumber(ProportionalityCoefficient * Time.deltaTime))));
		}
	}
}
