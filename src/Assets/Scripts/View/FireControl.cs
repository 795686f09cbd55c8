using UnityEngine;

/// <summary>
/// Sets the fire's vertical scale each frame by mapping the model's speed linearly from
/// SpeedMin..SpeedMax onto 0.4..1.2.
/// </summary>
public class FireControl : MonoBehaviour {

    public RectTransform Fire;
    private BigNumber _coeff;
    private BigNumber _freeMember;
    private BigNumber _minSize = new BigNumber(0.4f);
    private BigNumber _maxSize = new BigNumber(1.2f);
    void Update()
    {
        _coeff = (_maxSize - _minSize) / (GameModel.Model.BaseGameParametrs.SpeedMax - GameModel.Model.BaseGameParametrs.SpeedMin);
        // Example: SpeedMin 1 and SpeedMax 5 give coefficient 0.2 and offset 0.2, so speed 3
        // yields scale 0.8.
        _freeMember = _minSize - GameModel.Model.BaseGameParametrs.SpeedMin * _coeff;

        if (_coeff == BigNumber.Zero)
        {
            Fire.localScale = new Vector3(Fire.localScale.x, BigNumber.ConvertToFloat(_maxSize), Fire.localScale.z);
        }
        else
        {
            Fire.localScale = new Vector3(Fire.localScale.x, BigNumber.ConvertToFloat(GameModel.Model.Speed * _coeff + _freeMember), Fire.localScale.z);
        }
    }
	
}
