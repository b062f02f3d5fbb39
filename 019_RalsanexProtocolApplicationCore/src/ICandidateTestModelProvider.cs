/*
 * Model provider exposing one ICandidateTestModel through a read-only property.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Core {
    public interface ICandidateTestModelProvider : IModelProvider {
        ICandidateTestModel CandidateTestModel { get; }
    }
}
