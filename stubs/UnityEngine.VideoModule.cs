// Stand-in for Unity's video (UnityEngine.VideoModule): a VideoPlayer that keeps its playing state.
// No video is decoded or shown.
namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
    }
}
