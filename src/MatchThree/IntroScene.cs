using uFrame;
using uFrame.Kernel;

namespace MatchThree
{
    /// <summary>
    /// Scene (game-state) class: can be used for tracking object within a flow.
    /// </summary>
    public class IntroScene : IntroSceneBase
    {
    }
}
