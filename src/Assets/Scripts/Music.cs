/*
 * Plays sound effects and background music through the AudioSource on each assigned GameObject.
 * The static Mute flag is shared by every MusicManager.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour {

    public GameObject MusicCollision;
    public GameObject MusicMove;
    public GameObject BackgroundMusic;
    public static bool Mute;

    static MusicManager() {
    }

    public void PlayCollision() {
        _play(MusicCollision);
    }
    public void PlayMove() {
        _play(MusicMove);
    }

    void _play(GameObject sourcePlayMusic) {
        sourcePlayMusic.GetComponent<AudioSource>().Play();
    }
    void _pause(GameObject sourcePlayMusic) {
        sourcePlayMusic.GetComponent<AudioSource>().Pause();
    }
    void _stop(GameObject sourcePlayMusic) {
        sourcePlayMusic.GetComponent<AudioSource>().Stop();

    }

    /// <summary>
    /// Applies Mute to the background source and reads it back. It does not toggle, so callers
    /// change Mute before calling.
    /// </summary>
    public void MusicMute() {
        BackgroundMusic.GetComponent<AudioSource>().mute = Mute;
        Mute = BackgroundMusic.GetComponent<AudioSource>().mute;
    }

    public void PlayBackground() {
        _play(BackgroundMusic);
    }
}
