// Stand-in of the native share views: each keeps the text, link and attachment the game gives it,
// so the sharing stand-in can print them.
using System.IO;

namespace VoxelBusters.NativePlugins
{
    public abstract class ShareView
    {
        protected string attachment;

        public string Text { get; set; }

        public void AttachImageAtPath(string path)
        {
            attachment = File.Exists(path) ? "image " + path : "image " + path + " (missing)";
        }

        internal virtual string Describe()
        {
            return GetType().Name + ": text \"" + Text + "\"" + (attachment != null ? ", " + attachment : "");
        }
    }

    public abstract class LinkShareView : ShareView
    {
        public string URL { get; set; }

        internal override string Describe()
        {
            return base.Describe() + ", link " + URL;
        }
    }

    public class ShareSheet : LinkShareView
    {
        public eShareOptions[] ExcludedShareOptions { get; set; }

        public void AttachScreenShot()
        {
            attachment = "a screenshot";
        }
    }

    public class SocialShareSheet : LinkShareView
    {
    }

    public class FBShareComposer : LinkShareView
    {
    }

    public class WhatsAppShareComposer : ShareView
    {
    }

    // The game only ever passes an empty list of excluded options, so no option is named.
    public enum eShareOptions
    {
    }
}
