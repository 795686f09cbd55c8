using UnityEngine;

/// <summary>
/// Start sets GameModel's ExistAsteroid and clears the generator's CreateAsteroid flag. A trigger
/// hit, or leaving every camera's view, reverses both flags and destroys the asteroid.
/// </summary>
public class Asteroid : MonoBehaviour {

    public static bool Gold;
    public GameObject EffectLight;
    public GameObject EffectRightPart;
    public GameObject EffectLeftPart;
    public GameObject OptionalAsteroid;
    public GameObject EffectCenterPart;
    public GameObject PartAsteroid;
    private SpriteRenderer color;
    void Start()
    {
        // Gold is a static flag consumed by the next asteroid to start. It recolors that asteroid
        // yellow and hides OptionalAsteroid, then it is reset so later asteroids are normal.
        if (Gold)
        {
            GetComponent<SpriteRenderer>().color = Color.yellow;
            EffectLight.GetComponent<ParticleSystem>().startColor = Color.yellow;
            OptionalAsteroid.SetActive(false);
            PartAsteroid.GetComponent<ParticleSystem>().startColor = Color.yellow;
            Gold = false;
        }
        GameModel.Model.ExistAsteroid = true;
        GeneratorAsteroids.CreateAsteroid = false;
    }

    void OnTriggerEnter2D(Collider2D otherObj)
    {
        GeneratorAsteroids.CreateAsteroid = true;
        GameModel.Model.ExistAsteroid = false;
        Destroy(gameObject);
    }

    void OnBecameInvisible()
    {
        GeneratorAsteroids.CreateAsteroid = true;
        GameModel.Model.ExistAsteroid = false;
        Destroy(gameObject);
    }
}
