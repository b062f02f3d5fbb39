/*
 * Handler signature that passes a SoundEventArgs to listeners and returns nothing.
 */
namespace Ralsanex.Olm.UI.LinkView
{
  public delegate void LinkViewSoundHandler(SoundEventArgs e);
}
