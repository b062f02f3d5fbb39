/*
 * Processes and controls the fractional settings object against its dependency provider. The two
 * idle-format flags are write-only here; in this document they can be read only through
 * IDbFractionalT1E1Settings.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDbFractionalT1E1SettingsProcessor : IDbModelObjectProcessor<IDbFractionalT1E1SettingsDependenciesModelProvider>,
        IDbObjectController, IDbModelObjectController<IDbFractionalT1E1SettingsDependenciesModelProvider>
    {
        bool Ds0IdleBinaryFormat { set; }

        bool E0IdleBinaryFormat { set;}
    }
}
