using UnityEngine;

/// <summary>
/// Sets the "Spaceship" clip's playback speed each frame by mapping the model's speed linearly from
/// SpeedMin..SpeedMax onto 0..1, as FireControl does for scale.
/// </summary>
public class SpaceShipAnimation : MonoBehaviour {
    private Animation _anim;
    private BigNumber _coeff;
    private BigNumber _freeMember;
    private BigNumber _minSize = new BigNumber(0);
    private BigNumber _maxSize = new BigNumber(1);
    // Use this for initialization
    void Start () {
        _anim = gameObject.GetComponent<Animation>();
    }

    // Update is called once per frame
    void Update () {
        _coeff = (_maxSize - _minSize) / (GameModel.Model.BaseGameParametrs.SpeedMax - GameModel.Model.BaseGameParametrs.SpeedMin);
        // Example: SpeedMin 1, SpeedMax 5 and speed 3 give coefficient 0.25, offset −0.25 and a
        // playback speed of 0.5.
        _freeMember = _minSize - GameModel.Model.BaseGameParametrs.SpeedMin * _coeff;

        if (_coeff == BigNumber.Zero)
        {
            _anim["Spaceship"].speed = BigNumber.ConvertToFloat(_maxSize);
        }
        else
        {
            _anim["Spaceship"].speed = BigNumber.ConvertToFloat(GameModel.Model.Speed * _coeff + _freeMember);
        }
        // Samples the animation at its current state this frame.
        _anim.Sample();
    }
}
