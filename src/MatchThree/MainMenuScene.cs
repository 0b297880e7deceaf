using uFrame;
using uFrame.Kernel;

namespace MatchThree
{
    /// <summary>
    /// Scene (game-state) class: can be used for tracking object within a flow.
    /// </summary>
    public class MainMenuScene : MainMenuSceneBase
    {
        public override void KernelLoaded()
        {
            base.KernelLoaded();

            // Published only after the kernel is loaded, so subscribers are able to receive it.
            Publish(new AssetLoadedEvent());
        }
    }
}
