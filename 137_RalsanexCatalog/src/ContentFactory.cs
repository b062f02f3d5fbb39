/*
 * Implements IContentFactory in two ways: ViewRegistrar.Create builds content for a type argument,
 * or a supplied ContentCtor delegate builds it from the owner and id. The two
 * ContentPresenterFactory variants also implement IPresenterFactory and build a presenter for
 * given content through PresenterRegistrar.Create. MvpManager.Add calls CreateContent first. When
 * the factory is also a presenter factory, Add then passes the new content to CreatePresenter.
 */
namespace Ralsanex.Catalog
{
  /// <summary>
  /// ContentFactory
  /// </summary>
  public class ContentFactory<TContent> : IContentFactory where TContent : class
  {
    /// <summary>
    /// Owner and id are ignored here; the content depends only on the type argument.
    /// </summary>
    public object CreateContent(object contentOwner, object contentId)
    {
      return ViewRegistrar.Create<TContent>();
    }
  }

  public class ContentFactory : IContentFactory
  {
    private ContentCtor constructor;
    public ContentFactory(ContentCtor constructor)
    {
      this.constructor = constructor;
    }

    /// <summary>
    /// Lets a bare ContentCtor delegate be used wherever a ContentFactory is expected by wrapping
    /// it in a new instance.
    /// </summary>
    public static implicit operator ContentFactory(ContentCtor constructor)
    {
      return new ContentFactory(constructor);
    }

    public object CreateContent(object contentOwner, object contentId)
    {
      return (constructor(contentOwner, contentId));
    }
  }


  public class ContentPresenterFactory<TContent, TPresenter> : IContentFactory, IPresenterFactory
    where TContent : class
    where TPresenter : IPresenter
  {
    public object CreateContent(object contentOwner, object contentId)
    {
      return ViewRegistrar.Create<TContent>();
    }

    public IPresenter CreatePresenter(object content)
    {
      return PresenterRegistrar.Create<TPresenter>(content);
    }
  }

  public class ContentPresenterFactory<TPresenter> : IContentFactory, IPresenterFactory
    where TPresenter : IPresenter
  {
    private ContentCtor constructor;
    public ContentPresenterFactory(ContentCtor constructor)
    {
      this.constructor = constructor;
    }

    public object CreateContent(object contentOwner, object contentId)
    {
      return (constructor(contentOwner, contentId));
    }

    public IPresenter CreatePresenter(object content)
    {
      return PresenterRegistrar.Create<TPresenter>(content);
    }
  }
}
