/*
 * Displays received SDH overhead bytes. For each byte it links a display item to a detail viewer
 * manager, subscribes to statistic models, and copies each incoming byte value into both the item
 * and its manager. OnApplicationConnectView builds the detail dictionaries and the focus numbering
 * in ViewItemList. OnApplicationConnectModels subscribes the settings model, the high-order path
 * model and, depending on the low-order type, one low-order model; it only stores the section and
 * line model lists. OhSettingsHandler later picks three consecutive entries of those lists from
 * the receive timeslot, subscribes them to three column handlers and relabels column 0. Each
 * statistic handler casts its model and passes it to a Configure/Set pair that fills one group of
 * display items.
 */
using System.Collections.Generic;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Section and line bytes are shown in three columns, indexed 0 to 2, fed by three consecutive
    /// section and line models. Each path byte has a single display item. ViewItemList,
    /// CurrentTimeslot, SetByte and the Show...OhByteDetail viewers are used here but not declared
    /// in this class.
    /// </summary>
    public class OhSdhRxPresenter : OhBaseRxPresenter
    {
        //monitor statistict
        IList<IModelID> m_sectionOhStatisticList;
        /// <summary>
        /// Line statistic model IDs, read with exactly the same indices as the section list, so the
        /// two lists must be laid out alike for each timeslot.
        /// </summary>
        IList<IModelID> m_lineOhStatisticList;

        /// <summary>
        /// One-shot flag. The saved byte selection is restored from the first settings model only.
        /// Nothing in this class resets the flag, so later settings updates never change the
        /// selection.
        /// </summary>
        bool m_firstSelectedByteInitialized = false;
        /// <summary>
        /// One detail manager per high-order path byte, keyed by byte id. SetHopByte indexes this
        /// dictionary with the same ids, so every id it passes must have been added in
        /// OnApplicationConnectView.
        /// </summary>
        readonly Dictionary<PathOverheadByteId, OhByteDetailViewerManager> m_hopByteDetails = new Dictionary<PathOverheadByteId, OhByteDetailViewerManager>();
        /// <summary>
        /// Managers for the four low-order bytes used when the low-order type is TU, not TU3.
        /// </summary>
        readonly Dictionary<LowPathOverheadByteId, OhByteDetailViewerManager> m_lopByteDetails = new Dictionary<LowPathOverheadByteId, OhByteDetailViewerManager>();
        /// <summary>
        /// Managers for TU3 low-order bytes. They reuse the path byte ids of the high-order set but
        /// are bound to the Lop display items.
        /// </summary>
        readonly Dictionary<PathOverheadByteId, OhByteDetailViewerManager> m_lopTu3ByteDetails = new Dictionary<PathOverheadByteId, OhByteDetailViewerManager>();
        /// <summary>
        /// Each section byte id maps to an array of three managers, one per column. The array index
        /// matches the timeslot argument passed to ConfigureSectionByte.
        /// </summary>
        readonly Dictionary<RsOverheadByteId, OhByteDetailViewerManager[]> m_sectionRsByteDetails = new Dictionary<RsOverheadByteId, OhByteDetailViewerManager[]>();
        /// <summary>
        /// Line counterpart of the section dictionary, also holding three managers per id, indexed
        /// by column.
        /// </summary>
        readonly Dictionary<MsOverheadByteId, OhByteDetailViewerManager[]> m_lineMsByteDetails = new Dictionary<MsOverheadByteId, OhByteDetailViewerManager[]>();

        /// <summary>
        /// C# runs the base constructor first, so the base receives view and modelProvider before
        /// these guards check them. The mode is fixed to Sdh here.
        /// </summary>
        public OhSdhRxPresenter(IOhSdhRxView view, IOhSdhRxModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory, IOhSonetSdhControlRxLayoutParam layoutParam)
            : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory, SonetSdhMode.Sdh)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");

            // Stored under their SDH-specific interface types. The handlers read the Hop, Lop, Ms
            // and Rs items, the model lists and the layout through these.
            View = view;
            ModelProvider = modelProvider;
            LayoutParam = layoutParam;
        }

        /// <summary>
        /// Builds every detail manager, then numbers the display items for focus. Each manager
        /// links one display item to a layer and a viewer callback. G1 (both path sets), V5 and the
        /// three H1 columns get their own viewers; the rest get the generic one. S1Z1 column 0 is
        /// switched later by LoadDynamicByteNameStrings. Dictionary.Add throws on a duplicate key,
        /// so this must run only once per presenter instance.
        /// </summary>
        [CoverageExclude]
        protected override void OnApplicationConnectView()
        {
            m_hopByteDetails.Add(PathOverheadByteId.B3, new OhByteDetailViewerManager(View.HopB3, OhByteLayer.Hop, ShowGenericOhByteDetail));
            m_hopByteDetails.Add(PathOverheadByteId.C2, new OhByteDetailViewerManager(View.HopC2, OhByteLayer.Hop, ShowGenericOhByteDetail));
            m_hopByteDetails.Add(PathOverheadByteId.F2, new OhByteDetailViewerManager(View.HopF2, OhByteLayer.Hop, ShowGenericOhByteDetail));
            m_hopByteDetails.Add(PathOverheadByteId.G1, new OhByteDetailViewerManager(View.HopG1, OhByteLayer.Hop, ShowG1OhByteDetail));
            m_hopByteDetails.Add(PathOverheadByteId.H4, new OhByteDetailViewerManager(View.HopH4, OhByteLayer.Hop, ShowGenericOhByteDetail));
            m_hopByteDetails.Add(PathOverheadByteId.J1, new OhByteDetailViewerManager(View.HopJ1, OhByteLayer.Hop, ShowGenericOhByteDetail));
            m_hopByteDetails.Add(PathOverheadByteId.N1, new OhByteDetailViewerManager(View.HopN1, OhByteLayer.Hop, ShowGenericOhByteDetail));
            m_hopByteDetails.Add(PathOverheadByteId.F3, new OhByteDetailViewerManager(View.HopF3, OhByteLayer.Hop, ShowGenericOhByteDetail));
            m_hopByteDetails.Add(PathOverheadByteId.K3, new OhByteDetailViewerManager(View.HopK3, OhByteLayer.Hop, ShowGenericOhByteDetail));

            m_lopByteDetails.Add(LowPathOverheadByteId.V5, new OhByteDetailViewerManager(View.LopV5, OhByteLayer.Lop, ShowV5OhByteDetail));
            m_lopByteDetails.Add(LowPathOverheadByteId.J2, new OhByteDetailViewerManager(View.LopJ2, OhByteLayer.Lop, ShowGenericOhByteDetail));
            m_lopByteDetails.Add(LowPathOverheadByteId.N2, new OhByteDetailViewerManager(View.LopN2, OhByteLayer.Lop, ShowGenericOhByteDetail));
            m_lopByteDetails.Add(LowPathOverheadByteId.K4, new OhByteDetailViewerManager(View.LopK4, OhByteLayer.Lop, ShowGenericOhByteDetail));

            m_lopTu3ByteDetails.Add(PathOverheadByteId.B3, new OhByteDetailViewerManager(View.LopB3, OhByteLayer.Lop, ShowGenericOhByteDetail));
            m_lopTu3ByteDetails.Add(PathOverheadByteId.C2, new OhByteDetailViewerManager(View.LopC2, OhByteLayer.Lop, ShowGenericOhByteDetail));
            m_lopTu3ByteDetails.Add(PathOverheadByteId.F2, new OhByteDetailViewerManager(View.LopF2, OhByteLayer.Lop, ShowGenericOhByteDetail));
            m_lopTu3ByteDetails.Add(PathOverheadByteId.G1, new OhByteDetailViewerManager(View.LopG1, OhByteLayer.Lop, ShowG1OhByteDetail));
            m_lopTu3ByteDetails.Add(PathOverheadByteId.H4, new OhByteDetailViewerManager(View.LopH4, OhByteLayer.Lop, ShowGenericOhByteDetail));
            m_lopTu3ByteDetails.Add(PathOverheadByteId.J1, new OhByteDetailViewerManager(View.LopJ1, OhByteLayer.Lop, ShowGenericOhByteDetail));
            m_lopTu3ByteDetails.Add(PathOverheadByteId.N1, new OhByteDetailViewerManager(View.LopN1, OhByteLayer.Lop, ShowGenericOhByteDetail));
            m_lopTu3ByteDetails.Add(PathOverheadByteId.F3, new OhByteDetailViewerManager(View.LopF3, OhByteLayer.Lop, ShowGenericOhByteDetail));
            m_lopTu3ByteDetails.Add(PathOverheadByteId.K3, new OhByteDetailViewerManager(View.LopK3, OhByteLayer.Lop, ShowGenericOhByteDetail));

            // Column arrays such as View.MsH1 must hold at least three items, because indices 0 to
            // 2 are read here, in the focus loop and in the Configure methods. H1, H2 and H3 are
            // stored in the line dictionary but carry the Hop layer.
            m_lineMsByteDetails.Add(MsOverheadByteId.H1, new OhByteDetailViewerManager[] 
            { 
                new OhByteDetailViewerManager(View.MsH1[0], OhByteLayer.Hop, ShowH1OhByteDetail),
                new OhByteDetailViewerManager(View.MsH1[1], OhByteLayer.Hop, ShowH1OhByteDetail),
                new OhByteDetailViewerManager(View.MsH1[2], OhByteLayer.Hop, ShowH1OhByteDetail)
            });
            m_lineMsByteDetails.Add(MsOverheadByteId.H2, new OhByteDetailViewerManager[] 
            { 
                new OhByteDetailViewerManager(View.MsH2[0], OhByteLayer.Hop, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.MsH2[1], OhByteLayer.Hop, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.MsH2[2], OhByteLayer.Hop, ShowGenericOhByteDetail)
            });
            m_lineMsByteDetails.Add(MsOverheadByteId.H3, new OhByteDetailViewerManager[] 
            { 
                new OhByteDetailViewerManager(View.MsH3[0], OhByteLayer.Hop, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.MsH3[1], OhByteLayer.Hop, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.MsH3[2], OhByteLayer.Hop, ShowGenericOhByteDetail)
            });
            m_lineMsByteDetails.Add(MsOverheadByteId.B2, new OhByteDetailViewerManager[] 
            { 
                new OhByteDetailViewerManager(View.MsB2[0], OhByteLayer.Ms, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.MsB2[1], OhByteLayer.Ms, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.MsB2[2], OhByteLayer.Ms, ShowGenericOhByteDetail)
            });
            m_lineMsByteDetails.Add(MsOverheadByteId.K1, new OhByteDetailViewerManager[] 
            { 
                new OhByteDetailViewerManager(View.MsK1[0], OhByteLayer.Ms, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.MsK1[1], OhByteLayer.Ms, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.MsK1[2], OhByteLayer.Ms, ShowGenericOhByteDetail)
            });
            m_lineMsByteDetails.Add(MsOverheadByteId.K2, new OhByteDetailViewerManager[] 
            { 
                new OhByteDetailViewerManager(View.MsK2[0], OhByteLayer.Ms, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.MsK2[1], OhByteLayer.Ms, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.MsK2[2], OhByteLayer.Ms, ShowGenericOhByteDetail)
            });
            m_lineMsByteDetails.Add(MsOverheadByteId.D4, new OhByteDetailViewerManager[] 
            { 
                new OhByteDetailViewerManager(View.MsD4[0], OhByteLayer.Ms, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.MsD4[1], OhByteLayer.Ms, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.MsD4[2], OhByteLayer.Ms, ShowGenericOhByteDetail)
            });
            m_lineMsByteDetails.Add(MsOverheadByteId.D5, new OhByteDetailViewerManager[] 
            { 
                new OhByteDetailViewerManager(View.MsD5[0], OhByteLayer.Ms, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.MsD5[1], OhByteLayer.Ms, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.MsD5[2], OhByteLayer.Ms, ShowGenericOhByteDetail)
            });
            m_lineMsByteDetails.Add(MsOverheadByteId.D6, new OhByteDetailViewerManager[] 
            { 
                new OhByteDetailViewerManager(View.MsD6[0], OhByteLayer.Ms, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.MsD6[1], OhByteLayer.Ms, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.MsD6[2], OhByteLayer.Ms, ShowGenericOhByteDetail)
            });
            m_lineMsByteDetails.Add(MsOverheadByteId.D7, new OhByteDetailViewerManager[] 
            { 
                new OhByteDetailViewerManager(View.MsD7[0], OhByteLayer.Ms, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.MsD7[1], OhByteLayer.Ms, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.MsD7[2], OhByteLayer.Ms, ShowGenericOhByteDetail)
            });
            m_lineMsByteDetails.Add(MsOverheadByteId.D8, new OhByteDetailViewerManager[] 
            { 
                new OhByteDetailViewerManager(View.MsD8[0], OhByteLayer.Ms, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.MsD8[1], OhByteLayer.Ms, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.MsD8[2], OhByteLayer.Ms, ShowGenericOhByteDetail)
            });
            m_lineMsByteDetails.Add(MsOverheadByteId.D9, new OhByteDetailViewerManager[] 
            { 
                new OhByteDetailViewerManager(View.MsD9[0], OhByteLayer.Ms, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.MsD9[1], OhByteLayer.Ms, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.MsD9[2], OhByteLayer.Ms, ShowGenericOhByteDetail)
            });
            m_lineMsByteDetails.Add(MsOverheadByteId.D10, new OhByteDetailViewerManager[] 
            { 
                new OhByteDetailViewerManager(View.MsD10[0], OhByteLayer.Ms, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.MsD10[1], OhByteLayer.Ms, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.MsD10[2], OhByteLayer.Ms, ShowGenericOhByteDetail)
            });
            m_lineMsByteDetails.Add(MsOverheadByteId.D11, new OhByteDetailViewerManager[] 
            { 
                new OhByteDetailViewerManager(View.MsD11[0], OhByteLayer.Ms, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.MsD11[1], OhByteLayer.Ms, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.MsD11[2], OhByteLayer.Ms, ShowGenericOhByteDetail)
            });
            m_lineMsByteDetails.Add(MsOverheadByteId.D12, new OhByteDetailViewerManager[] 
            { 
                new OhByteDetailViewerManager(View.MsD12[0], OhByteLayer.Ms, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.MsD12[1], OhByteLayer.Ms, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.MsD12[2], OhByteLayer.Ms, ShowGenericOhByteDetail)
            });
            m_lineMsByteDetails.Add(MsOverheadByteId.S1Z1, new OhByteDetailViewerManager[] 
            { 
                new OhByteDetailViewerManager(View.MsS1Z1[0], OhByteLayer.Ms, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.MsS1Z1[1], OhByteLayer.Ms, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.MsS1Z1[2], OhByteLayer.Ms, ShowGenericOhByteDetail)
            });
            m_lineMsByteDetails.Add(MsOverheadByteId.M0M1Z2, new OhByteDetailViewerManager[] 
            { 
                new OhByteDetailViewerManager(View.MsM0M1Z2[0], OhByteLayer.Ms, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.MsM0M1Z2[1], OhByteLayer.Ms, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.MsM0M1Z2[2], OhByteLayer.Ms, ShowGenericOhByteDetail)
            });
            m_lineMsByteDetails.Add(MsOverheadByteId.E2, new OhByteDetailViewerManager[] 
            { 
                new OhByteDetailViewerManager(View.MsE2[0], OhByteLayer.Ms, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.MsE2[1], OhByteLayer.Ms, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.MsE2[2], OhByteLayer.Ms, ShowGenericOhByteDetail)
            });

            // Every section byte is built with ShowGenericOhByteDetail as its viewer.
            m_sectionRsByteDetails.Add(RsOverheadByteId.A1, new OhByteDetailViewerManager[] 
            { 
                new OhByteDetailViewerManager(View.RsA1[0], OhByteLayer.Rs, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.RsA1[1], OhByteLayer.Rs, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.RsA1[2], OhByteLayer.Rs, ShowGenericOhByteDetail)
            });
            m_sectionRsByteDetails.Add(RsOverheadByteId.A2, new OhByteDetailViewerManager[] 
            { 
                new OhByteDetailViewerManager(View.RsA2[0], OhByteLayer.Rs, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.RsA2[1], OhByteLayer.Rs, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.RsA2[2], OhByteLayer.Rs, ShowGenericOhByteDetail)
            });
            m_sectionRsByteDetails.Add(RsOverheadByteId.J0Z0, new OhByteDetailViewerManager[] 
            { 
                new OhByteDetailViewerManager(View.RsJ0Z0[0], OhByteLayer.Rs, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.RsJ0Z0[1], OhByteLayer.Rs, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.RsJ0Z0[2], OhByteLayer.Rs, ShowGenericOhByteDetail)
            });
            m_sectionRsByteDetails.Add(RsOverheadByteId.B1, new OhByteDetailViewerManager[] 
            { 
                new OhByteDetailViewerManager(View.RsB1[0], OhByteLayer.Rs, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.RsB1[1], OhByteLayer.Rs, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.RsB1[2], OhByteLayer.Rs, ShowGenericOhByteDetail)
            });
            m_sectionRsByteDetails.Add(RsOverheadByteId.E1, new OhByteDetailViewerManager[] 
            { 
                new OhByteDetailViewerManager(View.RsE1[0], OhByteLayer.Rs, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.RsE1[1], OhByteLayer.Rs, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.RsE1[2], OhByteLayer.Rs, ShowGenericOhByteDetail)
            });
            m_sectionRsByteDetails.Add(RsOverheadByteId.F1, new OhByteDetailViewerManager[] 
            { 
                new OhByteDetailViewerManager(View.RsF1[0], OhByteLayer.Rs, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.RsF1[1], OhByteLayer.Rs, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.RsF1[2], OhByteLayer.Rs, ShowGenericOhByteDetail)
            });
            m_sectionRsByteDetails.Add(RsOverheadByteId.D1, new OhByteDetailViewerManager[] 
            { 
                new OhByteDetailViewerManager(View.RsD1[0], OhByteLayer.Rs, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.RsD1[1], OhByteLayer.Rs, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.RsD1[2], OhByteLayer.Rs, ShowGenericOhByteDetail)
            });
            m_sectionRsByteDetails.Add(RsOverheadByteId.D2, new OhByteDetailViewerManager[] 
            { 
                new OhByteDetailViewerManager(View.RsD2[0], OhByteLayer.Rs, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.RsD2[1], OhByteLayer.Rs, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.RsD2[2], OhByteLayer.Rs, ShowGenericOhByteDetail)
            });
            m_sectionRsByteDetails.Add(RsOverheadByteId.D3, new OhByteDetailViewerManager[] 
            { 
                new OhByteDetailViewerManager(View.RsD3[0], OhByteLayer.Rs, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.RsD3[1], OhByteLayer.Rs, ShowGenericOhByteDetail),
                new OhByteDetailViewerManager(View.RsD3[2], OhByteLayer.Rs, ShowGenericOhByteDetail)
            });

            // configure focus manager
            int i = 0;
            // Focus numbers follow the order of the Add calls: 0 to 8 for high-order path bytes, 9
            // to 12 for TU low-order bytes and 13 to 21 for TU3 low-order bytes. All of them are
            // numbered whatever LoTypeRx turns out to be.
            ViewItemList.Add(View.HopB3, i++);
            ViewItemList.Add(View.HopC2, i++);
            ViewItemList.Add(View.HopF2, i++);
            ViewItemList.Add(View.HopG1, i++);
            ViewItemList.Add(View.HopH4, i++);
            ViewItemList.Add(View.HopJ1, i++);
            ViewItemList.Add(View.HopN1, i++);
            ViewItemList.Add(View.HopF3, i++);
            ViewItemList.Add(View.HopK3, i++);
            ViewItemList.Add(View.LopV5, i++);
            ViewItemList.Add(View.LopJ2, i++);
            ViewItemList.Add(View.LopN2, i++);
            ViewItemList.Add(View.LopK4, i++);
            ViewItemList.Add(View.LopB3, i++);
            ViewItemList.Add(View.LopC2, i++);
            ViewItemList.Add(View.LopF2, i++);
            ViewItemList.Add(View.LopG1, i++);
            ViewItemList.Add(View.LopH4, i++);
            ViewItemList.Add(View.LopJ1, i++);
            ViewItemList.Add(View.LopN1, i++);
            ViewItemList.Add(View.LopF3, i++);
            ViewItemList.Add(View.LopK3, i++);

            // Numbers are assigned column by column, 27 items per column: column 0 gets 22 to 48,
            // column 1 gets 49 to 75 and column 2 gets 76 to 102, for 103 items in total. A stored
            // ViewedByteDetailIndex refers to these numbers, so reordering any Add changes which
            // item a saved index selects.
            for (int j = 0; j < 3; ++j)
            {
                ViewItemList.Add(View.MsH1[j], i++);
                ViewItemList.Add(View.MsH2[j], i++);
                ViewItemList.Add(View.MsH3[j], i++);
                ViewItemList.Add(View.MsB2[j], i++);
                ViewItemList.Add(View.MsK1[j], i++);
                ViewItemList.Add(View.MsK2[j], i++);
                ViewItemList.Add(View.MsD4[j], i++);
                ViewItemList.Add(View.MsD5[j], i++);
                ViewItemList.Add(View.MsD6[j], i++);
                ViewItemList.Add(View.MsD7[j], i++);
                ViewItemList.Add(View.MsD8[j], i++);
                ViewItemList.Add(View.MsD9[j], i++);
                ViewItemList.Add(View.MsD10[j], i++);
                ViewItemList.Add(View.MsD11[j], i++);
                ViewItemList.Add(View.MsD12[j], i++);
                ViewItemList.Add(View.MsS1Z1[j], i++);
                ViewItemList.Add(View.MsM0M1Z2[j], i++);
                ViewItemList.Add(View.MsE2[j], i++);
                ViewItemList.Add(View.RsA1[j], i++);
                ViewItemList.Add(View.RsA2[j], i++);
                ViewItemList.Add(View.RsJ0Z0[j], i++);
                ViewItemList.Add(View.RsB1[j], i++);
                ViewItemList.Add(View.RsE1[j], i++);
                ViewItemList.Add(View.RsF1[j], i++);
                ViewItemList.Add(View.RsD1[j], i++);
                ViewItemList.Add(View.RsD2[j], i++);
                ViewItemList.Add(View.RsD3[j], i++);
            }
        }

        /// <summary>
        /// Subscribes the path and settings models at once. The section and line models depend on
        /// the receive timeslot, which OhSettingsHandler reads from the settings model, so here
        /// their ID lists are only stored. Their subscription is done in OhSettingsHandler.
        /// </summary>
        [CoverageExclude]
        protected override void OnApplicationConnectModels()
        {
            // for hop byte...
            base.ModelDistributionOrder.Add(Distribution.Of(ModelProvider.HopOhStatisticRxID).To(HopOhStatisticRxHandler).At(DeliveryRate.Instant));

            // others...
            base.ModelDistributionOrder.Add(Distribution.Of(ModelProvider.OhSettingsID).To(OhSettingsHandler).At(DeliveryRate.Instant));

            // for lo byte...
            if (LayoutParam.LoTypeRx == LoType.Tu3)
            {
                // TU3
                base.ModelDistributionOrder.Add(Distribution.Of(ModelProvider.LopOhStatisticRxID).To(LopTu3OhStatisticRxHandler).At(DeliveryRate.Instant));
                // Tu3 sends the low-order model to LopTu3OhStatisticRxHandler, which fills LopB3
                // through LopK3. The view is switched to the matching layout.
                View.LopMode = OhSdhPageLopMode.Tu3Lop;
            }
            else if (LayoutParam.LoTypeRx != LoType.None)
            {
                // TU
                base.ModelDistributionOrder.Add(Distribution.Of(ModelProvider.LopOhStatisticRxID).To(LopOhStatisticRxHandler).At(DeliveryRate.Instant));
                // Any LoTypeRx other than Tu3 and None is treated as TU and uses
                // LopOhStatisticRxHandler for the four-byte set. With None no low-order model is
                // subscribed, so no handler in this class writes the Lop items.
                View.LopMode = OhSdhPageLopMode.TuLop;
            }
            else
            {
                // NONE 
                View.LopMode = OhSdhPageLopMode.NoLop;
            }

            // timeslot dependent
            m_sectionOhStatisticList = ModelProvider.RsOhStatisticRxID;
            // These lists are not subscribed yet. No section or line handler runs until a settings
            // model with an Editable RxTimeslot arrives.
            m_lineOhStatisticList = ModelProvider.MsOhStatisticRxID;
        }

        /// <summary>
        /// Does nothing. The detail dictionaries and the distribution entries added in this class
        /// are not touched here.
        /// </summary>
        [CoverageExclude]
        protected override void OnApplicationDisconnectView()
        {
        }

        /// <summary>
        /// Does nothing. Subscriptions added in OnApplicationConnectModels and OhSettingsHandler
        /// are not removed here.
        /// </summary>
        [CoverageExclude]
        protected override void OnApplicationDisconnectModels()
        { 
        }

        private IOhSdhRxView View { get; set; }
        private IOhSdhRxModelProvider ModelProvider { get; set; }
        private IOhSonetSdhControlRxLayoutParam LayoutParam { get; set; }

        /// <summary>
        /// List index of the model shown in column 0 for the current timeslot, computed as
        /// (CurrentTimeslot - 1) * 3; columns 1 and 2 use the next two indices. It is kept so the
        /// old three pairs can be unsubscribed when the timeslot changes.
        /// </summary>
        int FirstTimeslotIndexViewed { get; set; }

        /// <summary>
        /// Handles settings updates in two independent steps: it restores the selected byte once,
        /// and re-subscribes the section and line models whenever the receive timeslot changes. A
        /// model that is not an IDbOhSettings is ignored.
        /// </summary>
        private void OhSettingsHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbOhSettings ohSettings = dataModel as IDbOhSettings;
            if (ohSettings != null)
            {
                // init selected byte
                if (!m_firstSelectedByteInitialized)
                {
                    m_firstSelectedByteInitialized = true;
                    // The flag is set before the state check. If the first settings model's index
                    // is not Editable, the selection is never restored from any later model.
                    if (ohSettings.ViewedByteDetailIndex.State == DataState.Editable)
                    {
                        int index = ohSettings.ViewedByteDetailIndex.Value;
                        // Range check against ViewItemList.Count. With the 103 items built in
                        // OnApplicationConnectView, indices 0 to 102 are accepted; any other value
                        // leaves every Status unchanged.
                        if (index >= 0 && index < ViewItemList.Count)
                        {
                            // ViewItemList is keyed by view item, so finding a number means
                            // scanning the values. The first item with that number gets Status
                            // true. SetHopByte and SetLopTu3Byte check this Status before
                            // refreshing a detail view.
                            foreach (KeyValuePair<IOhByteDisplayViewItem, int> pair in ViewItemList)
                            {
                                if (pair.Value == index)
                                {
                                    pair.Key.Status = true;
                                    break;
                                }
                            }
                        }
                    }
                }

                // timeslot index changed
                if (ohSettings.RxTimeslot.State == DataState.Editable && ohSettings.RxTimeslot.Value != CurrentTimeslot)
                {
                    // unregister old sections/lines
                    if (CurrentTimeslot != -1)
                    {
                        // A CurrentTimeslot of -1 is treated as nothing subscribed yet. Otherwise
                        // the three old section and line pairs are removed using the old
                        // FirstTimeslotIndexViewed, which is why that value is recomputed only
                        // after these removals.
                        ModelDistributionOrder.Remove(m_sectionOhStatisticList[FirstTimeslotIndexViewed]);
                        ModelDistributionOrder.Remove(m_lineOhStatisticList[FirstTimeslotIndexViewed]);
                        ModelDistributionOrder.Remove(m_sectionOhStatisticList[FirstTimeslotIndexViewed + 1]);
                        ModelDistributionOrder.Remove(m_lineOhStatisticList[FirstTimeslotIndexViewed + 1]);
                        ModelDistributionOrder.Remove(m_sectionOhStatisticList[FirstTimeslotIndexViewed + 2]);
                        ModelDistributionOrder.Remove(m_lineOhStatisticList[FirstTimeslotIndexViewed + 2]);
                    }

                    // set current timeslot and first timeslot
                    CurrentTimeslot = ohSettings.RxTimeslot.Value;
                    // Timeslots count from 1. Timeslot 1 gives 0 and list entries 0, 1 and 2;
                    // timeslot 4 gives 9 and entries 9, 10 and 11. Both lists therefore need at
                    // least CurrentTimeslot * 3 entries.
                    FirstTimeslotIndexViewed = ((CurrentTimeslot - 1) * 3);

                    // register new sections/lines
                    ModelDistributionOrder.Add(Distribution.Of(m_sectionOhStatisticList[FirstTimeslotIndexViewed]).To(SectionOhStatisticTimeslot1RxHandler).At(DeliveryRate.Instant));
                    // Each offset is wired to a fixed handler: offset 0 to the Timeslot1 handlers,
                    // 1 to Timeslot2 and 2 to Timeslot3. These handlers write columns 0, 1 and 2.
                    ModelDistributionOrder.Add(Distribution.Of(m_lineOhStatisticList[FirstTimeslotIndexViewed]).To(LineOhStatisticTimeslot1RxHandler).At(DeliveryRate.Instant));
                    ModelDistributionOrder.Add(Distribution.Of(m_sectionOhStatisticList[FirstTimeslotIndexViewed + 1]).To(SectionOhStatisticTimeslot2RxHandler).At(DeliveryRate.Instant));
                    ModelDistributionOrder.Add(Distribution.Of(m_lineOhStatisticList[FirstTimeslotIndexViewed + 1]).To(LineOhStatisticTimeslot2RxHandler).At(DeliveryRate.Instant));
                    ModelDistributionOrder.Add(Distribution.Of(m_sectionOhStatisticList[FirstTimeslotIndexViewed + 2]).To(SectionOhStatisticTimeslot3RxHandler).At(DeliveryRate.Instant));
                    ModelDistributionOrder.Add(Distribution.Of(m_lineOhStatisticList[FirstTimeslotIndexViewed + 2]).To(LineOhStatisticTimeslot3RxHandler).At(DeliveryRate.Instant));
                    // Runs once, after all six Remove and six Add calls in this handler, so the
                    // whole subscription change goes through a single call.
                    ModelDistributionOrder.ApplyOrderModifications();
                    // Column-0 labels depend on CurrentTimeslot, so they are reloaded only after
                    // it has been updated above.
                    LoadDynamicByteNameStrings();
                }
            }
        }

        /// <summary>
        /// Like every statistic handler here, it casts the model to the interface it expects and
        /// does nothing when the cast yields null.
        /// </summary>
        private void HopOhStatisticRxHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbBasePathOhStatisticRx hopOhStatistic = dataModel as IDbBasePathOhStatisticRx;
            if (hopOhStatistic != null)
            {
                ConfigureHopByte(hopOhStatistic);
            }
        }

        /// <summary>
        /// Subscribed only when LoTypeRx is neither Tu3 nor None. It fills the V5, J2, N2 and K4
        /// items.
        /// </summary>
        private void LopOhStatisticRxHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbLpOhStatisticRx lopOhStatisticRx = dataModel as IDbLpOhStatisticRx;
            if (lopOhStatisticRx != null)
            {
                ConfigureLopByte(lopOhStatisticRx);
            }
        }

        /// <summary>
        /// TU3 low-order data arrives as the same path statistic type as high-order data. So it is
        /// read with the path byte ids but written into the Lop items and m_lopTu3ByteDetails.
        /// </summary>
        private void LopTu3OhStatisticRxHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbBasePathOhStatisticRx hopOhStatistic = dataModel as IDbBasePathOhStatisticRx;
            if (hopOhStatistic != null)
            {
                ConfigureLopTu3Byte(hopOhStatistic);
            }
        }

        /// <summary>
        /// Timeslot1/2/3 in these names means the column, not the timeslot number. This handler
        /// writes column 0 for whichever section model sits at FirstTimeslotIndexViewed.
        /// </summary>
        private void SectionOhStatisticTimeslot1RxHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbRsOhStatisticRx rsOhStatisticRx = dataModel as IDbRsOhStatisticRx;
            if (rsOhStatisticRx != null)
            {
                ConfigureSectionByte(rsOhStatisticRx, 0);
            }
        }

        /// <summary>
        /// Writes column 0 of the line bytes from the line model at FirstTimeslotIndexViewed.
        /// </summary>
        private void LineOhStatisticTimeslot1RxHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbMsOhStatisticRx msOhStatisticRx = dataModel as IDbMsOhStatisticRx;
            if (msOhStatisticRx != null)
            {
                ConfigureLineByte(msOhStatisticRx, 0);
            }
        }

        /// <summary>
        /// Writes column 1 of the section bytes from the model at FirstTimeslotIndexViewed + 1.
        /// </summary>
        private void SectionOhStatisticTimeslot2RxHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbRsOhStatisticRx rsOhStatisticRx = dataModel as IDbRsOhStatisticRx;
            if (rsOhStatisticRx != null)
            {
                ConfigureSectionByte(rsOhStatisticRx, 1);
            }
        }

        /// <summary>
        /// Writes column 1 of the line bytes from the model at FirstTimeslotIndexViewed + 1.
        /// </summary>
        private void LineOhStatisticTimeslot2RxHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbMsOhStatisticRx msOhStatisticRx = dataModel as IDbMsOhStatisticRx;
            if (msOhStatisticRx != null)
            {
                ConfigureLineByte(msOhStatisticRx, 1);
            }
        }

        /// <summary>
        /// Writes column 2 of the section bytes from the model at FirstTimeslotIndexViewed + 2.
        /// </summary>
        private void SectionOhStatisticTimeslot3RxHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbRsOhStatisticRx rsOhStatisticRx = dataModel as IDbRsOhStatisticRx;
            if (rsOhStatisticRx != null)
            {
                ConfigureSectionByte(rsOhStatisticRx, 2);
            }
        }

        /// <summary>
        /// Writes column 2 of the line bytes from the model at FirstTimeslotIndexViewed + 2.
        /// </summary>
        private void LineOhStatisticTimeslot3RxHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbMsOhStatisticRx msOhStatisticRx = dataModel as IDbMsOhStatisticRx;
            if (msOhStatisticRx != null)
            {
                ConfigureLineByte(msOhStatisticRx, 2);
            }
        }

        /// <summary>
        /// Relabels only column-0 items, based on CurrentTimeslot and the receive rate. It never
        /// touches columns 1 and 2, nor A1, A2, H1, H2, H3 and B2 in column 0. Every branch sets
        /// every label it handles, so calling it again after any timeslot change gives a complete
        /// relabel.
        /// </summary>
        private void LoadDynamicByteNameStrings()
        {
            string dash = Properties.LanguageResources.Dash;
            // Column-0 J0Z0 shows J0 for timeslot 1 and Z0 for any other timeslot.
            View.RsJ0Z0[0].ByteName = (CurrentTimeslot == 1) ? Properties.LanguageResources.J0 : Properties.LanguageResources.Z0;
            // Above timeslot 1, the column-0 section bytes from B1 to D3 and most column-0 line
            // bytes show dashes. Timeslot 1, or any lower value, takes the else branch and shows
            // the named bytes.
            if (CurrentTimeslot > 1)
            {
                View.RsD3[0].ByteName = dash;
                View.RsD2[0].ByteName = dash;
                View.RsD1[0].ByteName = dash;
                View.RsF1[0].ByteName = dash;
                View.RsE1[0].ByteName = dash;
                View.RsB1[0].ByteName = dash;
                View.MsK1[0].ByteName = dash;
                View.MsK2[0].ByteName = dash;
                View.MsD4[0].ByteName = dash;
                View.MsD5[0].ByteName = dash;
                View.MsD6[0].ByteName = dash;
                View.MsD7[0].ByteName = dash;
                View.MsD8[0].ByteName = dash;
                View.MsD9[0].ByteName = dash;
                View.MsD10[0].ByteName = dash;
                View.MsD11[0].ByteName = dash;
                View.MsD12[0].ByteName = dash;
                View.MsE2[0].ByteName = dash;
                View.MsS1Z1[0].ByteName = dash;

                // S1Z1 column 0 uses the S1 viewer only at timeslot 1; other timeslots get the
                // generic viewer. Both branches reassign ViewerHandler, so moving between
                // timeslots always leaves the right viewer in place.
                m_lineMsByteDetails[MsOverheadByteId.S1Z1][0].ViewerHandler = ShowGenericOhByteDetail;
            }
            else
            {
                View.RsD3[0].ByteName = Properties.LanguageResources.D3;
                View.RsD2[0].ByteName = Properties.LanguageResources.D2;
                View.RsD1[0].ByteName = Properties.LanguageResources.D1;
                View.RsF1[0].ByteName = Properties.LanguageResources.F1;
                View.RsE1[0].ByteName = Properties.LanguageResources.E1;
                View.RsB1[0].ByteName = Properties.LanguageResources.B1;
                View.MsK1[0].ByteName = Properties.LanguageResources.K1;
                View.MsK2[0].ByteName = Properties.LanguageResources.K2;
                View.MsD4[0].ByteName = Properties.LanguageResources.D4;
                View.MsD5[0].ByteName = Properties.LanguageResources.D5;
                View.MsD6[0].ByteName = Properties.LanguageResources.D6;
                View.MsD7[0].ByteName = Properties.LanguageResources.D7;
                View.MsD8[0].ByteName = Properties.LanguageResources.D8;
                View.MsD9[0].ByteName = Properties.LanguageResources.D9;
                View.MsD10[0].ByteName = Properties.LanguageResources.D10;
                View.MsD11[0].ByteName = Properties.LanguageResources.D11;
                View.MsD12[0].ByteName = Properties.LanguageResources.D12;
                View.MsE2[0].ByteName = Properties.LanguageResources.E2;
                View.MsS1Z1[0].ByteName = Properties.LanguageResources.S1;

                m_lineMsByteDetails[MsOverheadByteId.S1Z1][0].ViewerHandler = ShowS1OhByteDetail;
            }
            // M0M1Z2 column 0 starts as a dash; then the rate and timeslot decide. Stm64 or Stm1
            // at timeslot 2 shows M0 and returns early. Otherwise timeslot 3 shows M1 and
            // everything else a dash. For example, Stm1 at timeslot 2 shows M0, another rate at
            // timeslot 2 shows a dash, and Stm64 at timeslot 3 shows M1.
            View.MsM0M1Z2[0].ByteName = dash;
            RateType rate = LayoutParam.RateTypeRx;

            if (rate == RateType.Stm64 || rate == RateType.Stm1)
            {
                if (CurrentTimeslot == 2)
                {
                    View.MsM0M1Z2[0].ByteName = Properties.LanguageResources.M0;
                    return;
                }
            }
            View.MsM0M1Z2[0].ByteName = (CurrentTimeslot == 3) ? Properties.LanguageResources.M1 : dash;
        }

        /// <summary>
        /// Copies the nine path bytes into the high-order items. The dictionary indexer is used, so
        /// a model lacking any of these ids throws instead of skipping that byte.
        /// </summary>
        private void ConfigureHopByte(IDbBasePathOhStatisticRx hopOhStatistic)
        {
            IDictionary<PathOverheadByteId, IDbData<byte>> bytes = hopOhStatistic.OverheadByteValues;
            SetHopByte(PathOverheadByteId.B3, View.HopB3, bytes);
            SetHopByte(PathOverheadByteId.C2, View.HopC2, bytes);
            SetHopByte(PathOverheadByteId.F2, View.HopF2, bytes);
            SetHopByte(PathOverheadByteId.G1, View.HopG1, bytes);
            SetHopByte(PathOverheadByteId.H4, View.HopH4, bytes);
            SetHopByte(PathOverheadByteId.J1, View.HopJ1, bytes);
            SetHopByte(PathOverheadByteId.N1, View.HopN1, bytes);
            SetHopByte(PathOverheadByteId.F3, View.HopF3, bytes);
            SetHopByte(PathOverheadByteId.K3, View.HopK3, bytes);
        }

        /// <summary>
        /// Three steps per byte. SetByte writes the value to the display item, the detail manager
        /// stores the value, and the detail view is refreshed only while the item's Status is true.
        /// This keeps the active byte's detail in step with incoming data.
        /// </summary>
        private void SetHopByte(PathOverheadByteId id, IOhByteDisplayViewItem viewItem, IDictionary<PathOverheadByteId, IDbData<byte>> bytes)
        {
            IDbData<byte> bVal = bytes[id];
            SetByte(viewItem, bVal);
            m_hopByteDetails[id].SetValue(bVal); // update value
            if (viewItem.Status) // active
                m_hopByteDetails[id].UpdateView(); // update view
        }

        /// <summary>
        /// Same nine path ids as ConfigureHopByte, but written to the Lop items and the TU3
        /// managers. Each id must be present in the model's dictionary.
        /// </summary>
        private void ConfigureLopTu3Byte(IDbBasePathOhStatisticRx hopOhStatistic)
        {
            IDictionary<PathOverheadByteId, IDbData<byte>> bytes = hopOhStatistic.OverheadByteValues;
            SetLopTu3Byte(PathOverheadByteId.B3, View.LopB3, bytes);
            SetLopTu3Byte(PathOverheadByteId.C2, View.LopC2, bytes);
            SetLopTu3Byte(PathOverheadByteId.F2, View.LopF2, bytes);
            SetLopTu3Byte(PathOverheadByteId.G1, View.LopG1, bytes);
            SetLopTu3Byte(PathOverheadByteId.H4, View.LopH4, bytes);
            SetLopTu3Byte(PathOverheadByteId.J1, View.LopJ1, bytes);
            SetLopTu3Byte(PathOverheadByteId.N1, View.LopN1, bytes);
            SetLopTu3Byte(PathOverheadByteId.F3, View.LopF3, bytes);
            SetLopTu3Byte(PathOverheadByteId.K3, View.LopK3, bytes);
        }

        /// <summary>
        /// Same three steps as SetHopByte, using the TU3 manager dictionary. The detail view is
        /// refreshed only when the Lop item's Status is true.
        /// </summary>
        private void SetLopTu3Byte(PathOverheadByteId id, IOhByteDisplayViewItem viewItem, IDictionary<PathOverheadByteId, IDbData<byte>> bytes)
        {
            IDbData<byte> bVal = bytes[id];
            SetByte(viewItem, bVal);
            m_lopTu3ByteDetails[id].SetValue(bVal); // update value
            if (viewItem.Status) // active
                m_lopTu3ByteDetails[id].UpdateView(); // update view
        }

        /// <summary>
        /// Copies the four low-order bytes. The model's dictionary must contain V5, J2, N2 and K4.
        /// </summary>
        private void ConfigureLopByte(IDbLpOhStatisticRx lopOhStatisticRx)
        {
            IDictionary<LowPathOverheadByteId, IDbData<byte>> bytes = lopOhStatisticRx.OverheadByteValues;
            SetLopByte(LowPathOverheadByteId.V5, View.LopV5, bytes);
            SetLopByte(LowPathOverheadByteId.J2, View.LopJ2, bytes);
            SetLopByte(LowPathOverheadByteId.N2, View.LopN2, bytes);
            SetLopByte(LowPathOverheadByteId.K4, View.LopK4, bytes);
        }

        /// <summary>
        /// Writes the display item and stores the value in the manager. Unlike SetHopByte and
        /// SetLopTu3Byte, it makes no UpdateView call.
        /// </summary>
        private void SetLopByte(LowPathOverheadByteId id, IOhByteDisplayViewItem viewItem, IDictionary<LowPathOverheadByteId, IDbData<byte>> bytes)
        {
            IDbData<byte> bVal = bytes[id];
            SetByte(viewItem, bVal);
            m_lopByteDetails[id].SetValue(bVal); // update value
        }

        /// <summary>
        /// timeslot is the column, 0 to 2. It selects both the display item from each Rs array and
        /// the matching manager, so one section model fills exactly one column of nine bytes.
        /// </summary>
        private void ConfigureSectionByte(IDbRsOhStatisticRx rsOhStatisticRx, int timeslot)
        {
            IDictionary<RsOverheadByteId, IDbData<byte>> bytes = rsOhStatisticRx.OverheadByteValues;
            SetSectionByte(RsOverheadByteId.A1, View.RsA1[timeslot], bytes, timeslot);
            SetSectionByte(RsOverheadByteId.A2, View.RsA2[timeslot], bytes, timeslot);
            SetSectionByte(RsOverheadByteId.J0Z0, View.RsJ0Z0[timeslot], bytes, timeslot);
            SetSectionByte(RsOverheadByteId.B1, View.RsB1[timeslot], bytes, timeslot);
            SetSectionByte(RsOverheadByteId.E1, View.RsE1[timeslot], bytes, timeslot);
            SetSectionByte(RsOverheadByteId.F1, View.RsF1[timeslot], bytes, timeslot);
            SetSectionByte(RsOverheadByteId.D1, View.RsD1[timeslot], bytes, timeslot);
            SetSectionByte(RsOverheadByteId.D2, View.RsD2[timeslot], bytes, timeslot);
            SetSectionByte(RsOverheadByteId.D3, View.RsD3[timeslot], bytes, timeslot);
        }

        /// <summary>
        /// Writes the display item and stores the value in the manager for this id and column.
        /// There is no Status check or UpdateView call here.
        /// </summary>
        private void SetSectionByte(RsOverheadByteId id, IOhByteDisplayViewItem viewItem, IDictionary<RsOverheadByteId, IDbData<byte>> bytes, int timeslot)
        {
            IDbData<byte> bVal = bytes[id];
            SetByte(viewItem, bVal);
            m_sectionRsByteDetails[id][timeslot].SetValue(bVal);
        }

        /// <summary>
        /// Copies the eighteen line bytes into one column. Every id listed must be present in the
        /// model's dictionary, and timeslot must be 0, 1 or 2.
        /// </summary>
        private void ConfigureLineByte(IDbMsOhStatisticRx msOhStatisticRx, int timeslot)
        {
            IDictionary<MsOverheadByteId, IDbData<byte>> bytes = msOhStatisticRx.OverheadByteValues;
            SetMsByte(MsOverheadByteId.H1, View.MsH1[timeslot], bytes, timeslot);
            SetMsByte(MsOverheadByteId.H2, View.MsH2[timeslot], bytes, timeslot);
            SetMsByte(MsOverheadByteId.H3, View.MsH3[timeslot], bytes, timeslot);
            SetMsByte(MsOverheadByteId.B2, View.MsB2[timeslot], bytes, timeslot);
            SetMsByte(MsOverheadByteId.K1, View.MsK1[timeslot], bytes, timeslot);
            SetMsByte(MsOverheadByteId.K2, View.MsK2[timeslot], bytes, timeslot);
            SetMsByte(MsOverheadByteId.D4, View.MsD4[timeslot], bytes, timeslot);
            SetMsByte(MsOverheadByteId.D5, View.MsD5[timeslot], bytes, timeslot);
            SetMsByte(MsOverheadByteId.D6, View.MsD6[timeslot], bytes, timeslot);
            SetMsByte(MsOverheadByteId.D7, View.MsD7[timeslot], bytes, timeslot);
            SetMsByte(MsOverheadByteId.D8, View.MsD8[timeslot], bytes, timeslot);
            SetMsByte(MsOverheadByteId.D9, View.MsD9[timeslot], bytes, timeslot);
            SetMsByte(MsOverheadByteId.D10, View.MsD10[timeslot], bytes, timeslot);
            SetMsByte(MsOverheadByteId.D11, View.MsD11[timeslot], bytes, timeslot);
            SetMsByte(MsOverheadByteId.D12, View.MsD12[timeslot], bytes, timeslot);
            SetMsByte(MsOverheadByteId.S1Z1, View.MsS1Z1[timeslot], bytes, timeslot);
            SetMsByte(MsOverheadByteId.M0M1Z2, View.MsM0M1Z2[timeslot], bytes, timeslot);
            SetMsByte(MsOverheadByteId.E2, View.MsE2[timeslot], bytes, timeslot);
        }

        /// <summary>
        /// Writes the display item and stores the value in the manager at
        /// m_lineMsByteDetails[id][timeslot]. There is no Status check or UpdateView call here.
        /// </summary>
        private void SetMsByte(MsOverheadByteId id, IOhByteDisplayViewItem viewItem, IDictionary<MsOverheadByteId, IDbData<byte>> bytes, int timeslot)
        {
            IDbData<byte> bVal = bytes[id];
            SetByte(viewItem, bVal);
            m_lineMsByteDetails[id][timeslot].SetValue(bVal);
        }
    }
}
