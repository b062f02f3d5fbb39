/*
 * Layout parameter that supplies the save and load form, which is a closeable workspace form,
 * together with the icon and text for its toolbar item.
 */
using System;
using System.Drawing;

using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.ModelViewPresenter;



namespace Ralsanex.Protocol.Application.Core

{

    public interface ISaveAndLoadFormGetterLayoutParam

        : ILayoutParameterProvider

    {

        ICloseWorkspaceForm SaveAndLoadForm { get; }



        Image SaveAndLoadToolBarItemIcon { get; }



        String SaveAndLoadToolBarItemText { get; }

    }

}
