using System;
using System.Collections.Generic;
using System.Linq;
using OtdrModels = Ralsanex.Catalog.Otdr.Models;
using Ralsanex.Catalog.Otdr.Configurations;
using Ralsanex.Kernos;
using Ralsanex.Catalog.Otdr.Models.Instrument;
using Ralsanex.Otdr.Instrument;
using System.Windows.Forms;
using Ralsanex.Otdr;

namespace Ralsanex.Catalog.Otdr.Services
{
  /// <summary>
  /// Turns an instrument's wavelength info into channel lists and filter choices, and keeps the
  /// selected filter valid for the current instrument.
  /// </summary>
  public class ChannelsManagerService
  {
    /// <summary>
    /// While true, the Favorites list leaves out the selected channel unless it is itself a
    /// favourite. Every caller that sets it resets it straight after the call.
    /// </summary>
    private Boolean deactivateTryToKeepChannel = false;

    private IConfigurationCommonService cCSvc;

    /// <summary>
    /// The grid anchor in GHz. A channel belongs to an X GHz grid when (193100 + its frequency in
    /// GHz) is a multiple of X.
    /// </summary>
    public const long StartFrequencyBaseGHz = 193100;

    private IConfigurationCommonService ConfigurationCommonService
    {
      get
      {
        if (cCSvc == null)
        {
          cCSvc = Ralsanex.Catalog.Context.Get<IConfigurationCommonService>();
        }
        return cCSvc;
      }
    }

    /// <summary>
    /// Lors de l'événement TunableResolutionChange, une mise à jour des filtres
    /// doit être effectuée, suivant la résolution choisie de l'instrument, ou encore
    /// suivant la liste des canaux disponibles.
    /// </summary>
    /// <param name="wavelengthInfo"></param>
    /// <param name="modifiedChannelFavorite"></param>
    public void ValideIfFavoriteFilterStateMustChange(WavelengthInfo wavelengthInfo, Channel modifiedChannelFavorite)
    {
      // Counts only real favourites, so the selected channel kept in the list cannot change the
      // count.
      deactivateTryToKeepChannel = true;
      var compatibleChannelsWithFavorites = GetCompatibleChannels(wavelengthInfo, ChannelsFilterType.Favorites);
      deactivateTryToKeepChannel = false;

      bool raiseEvent = false;

      // One compatible favourite right after marking one means the list was empty before. Zero
      // right after unmarking one means it just became empty. Either way the Favorites filter has
      // appeared or gone.
      if (modifiedChannelFavorite.IsFavorite && compatibleChannelsWithFavorites.Count == 1)
      {
        raiseEvent = true;
      }
      else if (!modifiedChannelFavorite.IsFavorite && compatibleChannelsWithFavorites.Count == 0)
      {
        raiseEvent = true;
      }

      if (raiseEvent && FavoriteFilterStateChanged != null)
      {
        FavoriteFilterStateChanged(this, null);
      }
    }

    /// <summary>
    /// Static, so handlers stay attached until removed, whatever service instance raises it.
    /// </summary>
    public static event EventHandler<EventArgs> FavoriteFilterStateChanged;

    /// <summary>
    /// Générer la liste des canaux selon les informations d'un appareil
    /// </summary>
    /// <param name="wavlengthInfo">Information sur les longueurs d'ondes d'un appareil</param>
    /// <returns>Liste des canaux possibles</returns>
    public static ChannelCollection BuildPossibleChannelsList(Ralsanex.Otdr.Instrument.SettingsValidator.WavelengthInfo wavlengthInfo)
    {
      ChannelCollection channelCollection = new ChannelCollection();

      if (wavlengthInfo.IsTunable)
      {
        // On peut enlever un canal si le décalage de la fréquence de départ est
        // 0. Ex.: à 193100 GHz il peut a avoir des canaux sur 50 GHz, mais à
        // 193125 GHz, on aura 25 GHz.
        var roundOffset = 0;
        // How far MinimumFrequency sits past the grid anchored at 193.1 THz, turned into the step
        // up to the next grid point. Example: an offset of 0.02 with resolution 0.05 gives 0.03.
        var decalage = (Ralsanex.Kernos.Convert.ToUnit(193100, Unit.Giga, Unit.Tera) + wavlengthInfo.MinimumFrequency) % wavlengthInfo.Resolution;
        if (!decalage.DoubleCompare(0))
          decalage = wavlengthInfo.Resolution - decalage;

        // Names are given only when 193100 GHz lies strictly inside the range. The comparison is
        // in GHz, so the frequencies are taken to be in Hz here.
        bool channelExists = ((wavlengthInfo.MinimumFrequency / 1E9) < 193100) && (193100 < (wavlengthInfo.MaximumFrequency / 1E9));
        double channelFrequency = (wavlengthInfo.MinimumFrequency + decalage).RoundValue(roundOffset);
        // The tolerant comparison keeps the last point even when rounding puts it a hair above the
        // maximum.
        while (channelFrequency.DoubleCompareThreeWay(wavlengthInfo.MaximumFrequency) <= 0)
        {
          String channelName = String.Empty;
          if(channelExists)
          {
            channelName = GetChannelName(channelFrequency);
          }
          Channel channel = new Channel(channelFrequency, channelName);
          channelCollection.Add(channel);
          // Re-rounding after every step stops floating-point drift from building up along the
          // grid.
          channelFrequency = (channelFrequency + wavlengthInfo.Resolution).RoundValue(roundOffset);
        }
      }

      else if (wavlengthInfo.Wavelengths != null && wavlengthInfo.Wavelengths.Count() > 0)
      {
        foreach (double wavelength in wavlengthInfo.Wavelengths)
        {
          String channelName = String.Empty;
          // Speed of light in m/s divided by the wavelength gives the frequency, so fixed sources
          // use wavelength in metres.
          Channel channel = new Channel(2.99792458E8 / wavelength, channelName);
          channelCollection.Add(channel);
        }
      }

      return channelCollection;
    }

    /// <summary>
    /// Gives the channel number relative to 190 THz in steps of 100 GHz, with at most three
    /// decimals. Example: 193.1e12 Hz gives "31".
    /// </summary>
    public static String GetChannelName(double frequency)
    {
      // Sans unité!!
      var c = (frequency / 1E11) - 1900;
      return string.Format("{0,0:0.###}", c);
    }

    /// <summary>
    /// Valider que la configuration actuelle est valide pour l'appareil consideré
    /// </summary>
    /// <param name="wavelengthInfo"></param>
    public void ValidateCurrentConfiguration(WavelengthInfo wavelengthInfo)
    {
      if (wavelengthInfo.IsChannelUsed)
      {
        // Determination de la liste des filtres compatibles
        List<ChannelsFilterType> filterList = GetCompatibleFilters(wavelengthInfo);

        // Validation que le filtre actuel choisit soit compatible avec celui de l'appareil sélectionné
        if (!filterList.Contains(ConfigurationCommonService.SelectedChannelsFilterType))
        {
          // Tenter default si disponible
          if (!filterList.Contains(ChannelsFilterType.ITUChannels))
          {
            // Assumes at least one filter is compatible. An empty list throws here.
            this.SelectedFilterType = filterList[0];
          }
          else
          {
            this.SelectedFilterType = ChannelsFilterType.ITUChannels;
          }
        }

        // Détermine la liste des canaux à afficher selon le filtre en cours - appareil en cours
        deactivateTryToKeepChannel = true;
        List<Channel> channelList = GetCompatibleChannels(wavelengthInfo, this.SelectedFilterType);
        deactivateTryToKeepChannel = false;

        // Si la liste est vide, on désélectionne le canal choisit!
        if (channelList.Count == 0 && wavelengthInfo.SelectedChannel != null)
        {
          wavelengthInfo.SelectedChannel = null;
        }
      }
    }

    /// <summary>
    /// Obtention de la liste des filtres present dans l'appareil actuel
    /// </summary>
    /// <param name="wavelengthInfo">Informations sur les longueurs d'ondes d'un appareil</param>
    /// <returns>Liste de filtre compatibles avec l'instrument</returns>
    public static List<ChannelsFilterType> GetCompatibleFilters(WavelengthInfo wavelengthInfo)
    {
      List<ChannelsFilterType> filterList = new List<ChannelsFilterType>();

      // //////////////////////////////////////////////////////////////////////
      // Pour les instruments monofs
      // //////////////////////////////////////////////////////////////////////
      if (!wavelengthInfo.IsTunable)
      {        
        filterList.Add(ChannelsFilterType.NonTunableChannels);
        // Macrobend is offered only when more than one channel rounds to 1310 or 1550 nm.
        if (wavelengthInfo.Channels.Where(c => Math.Round(Ralsanex.Kernos.Convert.ToUnit(c.Wavelength, Unit.None, Unit.Nano), 0).DoubleCompare(1310) || 
                                               Math.Round(Ralsanex.Kernos.Convert.ToUnit(c.Wavelength, Unit.None, Unit.Nano), 0).DoubleCompare(1550)).Count() > 1)
          filterList.Add(ChannelsFilterType.Macrobend_1310_1550);
      }

      // //////////////////////////////////////////////////////////////////////
      // Pour les instruments multifs
      // //////////////////////////////////////////////////////////////////////

      // Validation de la résolution
      if (wavelengthInfo.IsTunable)
      {
        // Each grid is offered when its spacing is at least the tunable resolution. Example: a 50
        // GHz resolution gives the 50, 100 and 200 GHz grids.
        if (Ralsanex.Kernos.Convert.ToUnit(25, Unit.Giga, Unit.Tera).DoubleCompareThreeWay(wavelengthInfo.TunableResolution) >= 0)
        {
          filterList.Add(ChannelsFilterType.Frq_25GHz);
        }

        if (Ralsanex.Kernos.Convert.ToUnit(50, Unit.Giga, Unit.Tera).DoubleCompareThreeWay(wavelengthInfo.TunableResolution) >= 0)
        {
          filterList.Add(ChannelsFilterType.Frq_50GHz);
        }

        if (Ralsanex.Kernos.Convert.ToUnit(100, Unit.Giga, Unit.Tera).DoubleCompareThreeWay(wavelengthInfo.TunableResolution) >= 0)
        {
          filterList.Add(ChannelsFilterType.Frq_100GHz);
        }

        if (Ralsanex.Kernos.Convert.ToUnit(200, Unit.Giga, Unit.Tera).DoubleCompareThreeWay(wavelengthInfo.TunableResolution) >= 0)
        {
          filterList.Add(ChannelsFilterType.Frq_200GHz);
        }
      }

      // Finalement on peut ajouter si les canaux son disponibles aussi
      if (GetChannelsXGHz(wavelengthInfo, Ralsanex.Kernos.Convert.ToUnit(wavelengthInfo.TunableResolution, Unit.Tera, Unit.Giga), true, false).Count > 0)
      {
        filterList.Add(ChannelsFilterType.Favorites);
      }

      return filterList;
    }

    /// <summary>
    /// Determiner le filtre le plus fin pour un canal spécifique
    /// </summary>
    /// <param name="filterList">Liste des filtres reconnus par l'instrument</param>
    /// <param name="wavelengthInfo">Informations sur les longueurs d'ondes d'un appareil</param>
    /// <returns>Retourne le premier filtre valide pour trouver le canal sélectionné</returns>
    public ChannelsFilterType GetCompatibleFilterTypeForSpecificChannel(ref List<ChannelsFilterType> filterList, WavelengthInfo wavelengthInfo)
    {
      ChannelsFilterType initialFilter = ChannelsFilterType.Unknown;

      for (int i = 0; i < filterList.Count; i++)
      {
        // The first filter in list order that holds the selected channel wins. If none does,
        // NotDefined is returned.
        if (GetCompatibleChannels(wavelengthInfo, filterList[i]).Contains(wavelengthInfo.SelectedChannel))
        {
          initialFilter = filterList[i];
          break;
        }
      }

      return initialFilter;
    }

    public List<Channel> GetCompatibleChannels(WavelengthInfo wavelengthInfo, ChannelsFilterType filterType)
    {
      switch (filterType)
      {
        // A base of 0 turns off the grid test, so every channel is returned.
        case ChannelsFilterType.NonTunableChannels: return GetChannelsXGHz(wavelengthInfo, 0);

        case ChannelsFilterType.Frq_25GHz: return GetChannelsXGHz(wavelengthInfo, 25);

        case ChannelsFilterType.Frq_50GHz: return GetChannelsXGHz(wavelengthInfo, 50);

        case ChannelsFilterType.Frq_100GHz: return GetChannelsXGHz(wavelengthInfo, 100);

        case ChannelsFilterType.Frq_200GHz: return GetChannelsXGHz(wavelengthInfo, 200);

        case ChannelsFilterType.Favorites:
          // The selected channel stays in the favourites list only while Favorites is the active
          // filter and no internal update is running, so choosing a non-favourite does not make it
          // vanish.
          return GetChannelsXGHz(wavelengthInfo, Ralsanex.Kernos.Convert.ToUnit(wavelengthInfo.TunableResolution, Unit.Tera, Unit.Giga), true, !deactivateTryToKeepChannel && this.SelectedFilterType == ChannelsFilterType.Favorites);

        case ChannelsFilterType.Macrobend_1310_1550: 
          return wavelengthInfo.Channels.Where(c => Math.Round(Ralsanex.Kernos.Convert.ToUnit(c.Wavelength, Unit.None, Unit.Nano), 0).DoubleCompare(1310) ||
                                               Math.Round(Ralsanex.Kernos.Convert.ToUnit(c.Wavelength, Unit.None, Unit.Nano), 0).DoubleCompare(1550)).ToList();

        // ITUChannels and NotDefined return null here.
        default: return null;
      }
    }

    /// <summary>
    /// Keeps the preferred filter if it holds the wavelength. Otherwise it tries the others from
    /// last to first and returns the first one that holds it.
    /// </summary>
    public ChannelsFilterType GetHighestFilterForChannel(List<ChannelsFilterType> filterList, double wavelengthToFind, ChannelsFilterType preferredFilter, WavelengthInfo wavelengthInfo)
    {
      if (!filterList.Contains(preferredFilter))
      {
        preferredFilter = ChannelsFilterType.ITUChannels;

        if (!filterList.Contains(ChannelsFilterType.ITUChannels))
        {
          // Needs a non-empty filterList.
          preferredFilter = filterList[0];
        }
      }

      var filterType = preferredFilter;
      List<Channel> channelList = null; //doit être initialisé plus bas

      // ne pas refaire le loop avec le même filtre initial
      if (preferredFilter == ChannelsFilterType.Favorites)
      {
        channelList = GetChannelsXGHz(wavelengthInfo, Ralsanex.Kernos.Convert.ToUnit(wavelengthInfo.TunableResolution, Unit.Tera, Unit.Giga), true, false);
      }
      else
      {
        channelList = GetCompatibleChannels(wavelengthInfo, preferredFilter);
      }

      if (FindChannel(channelList, wavelengthToFind) == null)
      {
        // Parcourir la liste dans cote decroissant.
        for (int i = filterList.Count; i-- > 0; )
        {
          // Ne pas retester le filtre des favoris.
          if (filterList[i] != ChannelsFilterType.Favorites)
          {
            channelList = GetCompatibleChannels(wavelengthInfo, filterList[i]);

            Channel chan = FindChannel(channelList, wavelengthToFind);
            // Set before the check, so if no filter matches, the result is the last filter tried.
            filterType = filterList[i];
            if (chan != null)
            {
              break;
            }
          }
        }
      }

      return filterType;
    }

    public Channel FindChannel(List<Channel> channels, double wavelengthToFind)
    {
      foreach (Channel channel in channels)
      {
        if (channel.Wavelength.DoubleCompare(wavelengthToFind))
          return channel;
      }
      return null;
    }

    private static List<Channel> GetChannelsXGHz(WavelengthInfo wavelengthInfo, double frequencyBaseGHz)
    {
      return GetChannelsXGHz(wavelengthInfo, frequencyBaseGHz, false, false);
    }
    /// <summary>
    /// Sorti de la liste des canaux par modulo (base movible) qui ne réagit pas en evenement
    /// </summary>
    /// <param name="frequencyBaseGHz"></param>
    /// <returns></returns>
    private static List<Channel> GetChannelsXGHz(WavelengthInfo wavelengthInfo, double frequencyBaseGHz, bool onlyFavorite, bool tryToKeepSelectedFavorite)
    {
      List<Channel> channelList = new List<Channel>();

      var unliFavoriteBeFound = false;
      // The +0.1 stops a value like 49.9999 from being cut down to 49 when cast.
      long frequencyBaseGHzLong = (long) (frequencyBaseGHz + 0.1);

      if (wavelengthInfo.Channels != null)
      {
        foreach (var channel in wavelengthInfo.Channels)
        {
          var channelFrequencyGHzLong = (long) (Ralsanex.Kernos.Convert.ToUnit(channel.Frequency, Unit.Tera, Unit.Giga) + 0.1);

          // This relies on frequencies being whole GHz. The modulo is taken on the anchor sum, so
          // the grid stays aligned to 193100.
          if (frequencyBaseGHzLong == 0 || (StartFrequencyBaseGHz + channelFrequencyGHzLong) % frequencyBaseGHzLong == 0)
          {
            if((!onlyFavorite ||(channel.IsFavorite || tryToKeepSelectedFavorite && channel.Equals(wavelengthInfo.SelectedChannel))))
            {
              channelList.Add(channel);

              unliFavoriteBeFound = unliFavoriteBeFound || channel.IsFrenquencyMustBeShown;
            }
          }
        }
      }

      // Sorting by frequency happens only when a listed channel has IsFrenquencyMustBeShown set.
      // Otherwise the collection order is kept.
      if (!unliFavoriteBeFound)
      {
        return channelList;
      }

      return channelList.OrderBy(channel => channel.Frequency).ToList();
    }

    #region Filtres En cours Selection

    public ChannelsFilterType SelectedFilterType
    {
      get { return ConfigurationCommonService.SelectedChannelsFilterType; }
      set
      {
        // The flag is raised around the store and the event, so handlers that rebuild lists see no
        // selected-channel exception.
        if (ConfigurationCommonService.SelectedChannelsFilterType != value)
        {
          deactivateTryToKeepChannel = true;
          ConfigurationCommonService.SelectedChannelsFilterType = value;
          OnSelectedFilterTypeChanged();
          deactivateTryToKeepChannel = false;
        }
      }
    }

    public event EventHandler<EventArgs> SelectedFilterTypeChanged;

    protected virtual void OnSelectedFilterTypeChanged()
    {
      EventHandler<EventArgs> evt = SelectedFilterTypeChanged;
      if (evt != null)
        evt(this, null);
    }

    public static Boolean IsFilterTypeUsedToTestMacrobend(ChannelsFilterType channelsFilterType)
    {
      return channelsFilterType == ChannelsFilterType.Macrobend_1310_1550;
    }

    #endregion
  }
}
