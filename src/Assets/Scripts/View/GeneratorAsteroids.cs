using UnityEngine;

public class GeneratorAsteroids : MonoBehaviour {

    public GameObject AsteroidPrefab;
    public static bool CreateAsteroid = true;

    // Puts an asteroid on screen whenever none is there: Asteroid sets CreateAsteroid again when it leaves.
    void Update () {
        if (CreateAsteroid) {
            Instantiate(AsteroidPrefab, transform.position, Quaternion.identity);
            CreateAsteroid = false;
        }
    }
}
