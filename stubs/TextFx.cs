// Stand-in for the TextFx text-effect asset: a UI Text whose animation is printed as a line.
using System;

namespace TextFx
{
    public class TextFxUGUI : UnityEngine.UI.Text
    {
        public TextFxAnimationManager AnimationManager { get; }

        public TextFxUGUI() { AnimationManager = new TextFxAnimationManager(this); }
    }

    public class TextFxAnimationManager
    {
        private readonly TextFxUGUI owner;

        internal TextFxAnimationManager(TextFxUGUI owner) { this.owner = owner; }

        public void PlayAnimation(int animation, int start) => Console.WriteLine($"[text animation] {owner.text}");
    }
}
