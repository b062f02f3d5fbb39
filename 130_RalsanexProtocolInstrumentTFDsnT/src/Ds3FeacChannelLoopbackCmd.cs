namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Type of DS3 FEAC channel loopback commands
    /// </summary>
    public enum Ds3FeacChannelLoopbackCmd
    {
        /// <summary>DS1 Line All</summary>
        Ds1LineAll = 0x13,
        /// <summary>DS3 Line</summary>
        Ds3Line = 0x1b,
        /// <summary>DS1 line #1</summary>
        Ds1LineNo01 = 0x21,
        /// <summary>DS1 line #2</summary>
        Ds1LineNo02,
        /// <summary>DS1 line #3</summary>
        Ds1LineNo03,
        /// <summary>DS1 line #4</summary>
        Ds1LineNo04,
        /// <summary>DS1 line #5</summary>
        Ds1LineNo05,
        /// <summary>DS1 line #6</summary>
        Ds1LineNo06,
        /// <summary>DS1 line #7</summary>
        Ds1LineNo07,
        /// <summary>DS1 line #8</summary>
        Ds1LineNo08,
        /// <summary>DS1 line #9</summary>
        Ds1LineNo09,
        /// <summary>DS1 line #10</summary>
        Ds1LineNo10,
        /// <summary>DS1 line #11</summary>
        Ds1LineNo11,
        /// <summary>DS1 line #12</summary>
        Ds1LineNo12,
        /// <summary>DS1 line #13</summary>
        Ds1LineNo13,
        /// <summary>DS1 line #14</summary>
        Ds1LineNo14,
        /// <summary>DS1 line #15</summary>
        Ds1LineNo15,
        /// <summary>DS1 line #16</summary>
        Ds1LineNo16,
        /// <summary>DS1 line #17</summary>
        Ds1LineNo17,
        /// <summary>DS1 line #18</summary>
        Ds1LineNo18,
        /// <summary>DS1 line #19</summary>
        Ds1LineNo19,
        /// <summary>DS1 line #20</summary>
        Ds1LineNo20,
        /// <summary>DS1 line #21</summary>
        Ds1LineNo21,
        /// <summary>DS1 line #22</summary>
        Ds1LineNo22,
        /// <summary>DS1 line #23</summary>
        Ds1LineNo23,
        /// <summary>DS1 line #24</summary>
        Ds1LineNo24,
        /// <summary>DS1 line #25</summary>
        Ds1LineNo25,
        /// <summary>DS1 line #26</summary>
        Ds1LineNo26,
        /// <summary>DS1 line #27</summary>
        Ds1LineNo27,
        /// <summary>DS1 line #28</summary>
        Ds1LineNo28,

        /// <summary>Invalid Value</summary>
        InvalidValue = 0x40
    }
}
