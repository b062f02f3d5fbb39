/*
 * Three page category slots, numbered 0 to 2.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;





namespace Ralsanex.Protocol.Application.Core

{
    public enum TestApplicationPageCategory

    {  

        Category1 = 0,



        Category2 = 1,



        Category3 = 2
    }

}
