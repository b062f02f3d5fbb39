/*
 * Gives the partial RouteBuildAndAdHocView content view a constructor that builds its layout from
 * XAML markup.
 */
using CommunityToolkit.Maui.Extensions;

using Ralsanex.CalvaVel.App.Models;
using Ralsanex.CalvaVel.App.Models.Events;
using Ralsanex.CalvaVel.App.Models.Messaging;
using Ralsanex.CalvaVel.App.Services;
using Ralsanex.CalvaVel.App.ViewModels;

using SkiaSharp;

using CommunityToolkit.Maui.Alerts;
using Ralsanex.CalvaVel.App.Models.Enums;
using Ralsanex.CalvaVel.App.Utils;
using CommunityToolkit.Maui.Core.Extensions;

namespace Ralsanex.CalvaVel.App.Pages.Views;

public partial class RouteBuildAndAdHocView : ContentView
{
    public RouteBuildAndAdHocView()
    {
        // Creates the markup's elements, so code that touches named children must come after this
        // call.
        InitializeComponent();
    }

  }
