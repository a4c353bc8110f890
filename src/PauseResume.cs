using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// Toggles the VideoPlayer on this GameObject. The button sprite shows the action the next click
/// will take.
/// </summary>
public class PauseResume : MonoBehaviour
{
    private VideoPlayer player;
    public Button button;
    public Sprite play;
    public Sprite pause;

    // Start is called before the first frame update
    void Start()
    {
        this.player = GetComponent<VideoPlayer>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ChangeState()
    {
        // isPlaying is false both when paused and when stopped, so one click starts playback from
        // either state.
        if (!this.player.isPlaying)
        {
            this.player.Play();
            button.image.sprite = pause;
        }
        else
        {
            this.player.Pause();
            button.image.sprite = play;
        }
    }
}
