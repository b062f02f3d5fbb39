/*
 * Callback receiving a single double value for a data history.
 */
using System;

namespace Ralsanex.Protocol.Design.Presentation
{
    public delegate void DataHistoryMethodCallback( Double value );
}
