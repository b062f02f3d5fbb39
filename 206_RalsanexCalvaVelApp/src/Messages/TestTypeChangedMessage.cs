/*
 * Carries a TestType value; reference-type T only makes each closed generic a separate message
 * type.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;

using Ralsanex.CalvaVel.App.Models.Enums;

namespace Ralsanex.CalvaVel.App.Messages;

public class TestTypeChangedMessage<T> : ValueChangedMessage<TestType> where T : class
{
    public TestTypeChangedMessage (TestType value) : base (value)
    {

    }
}
