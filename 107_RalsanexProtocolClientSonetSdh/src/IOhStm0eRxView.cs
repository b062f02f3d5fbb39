namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Client.Framework;

    /// Overhead receive information content
    public interface IOhStm0eRxView : IOhRxView, IApplicationViewContent
    {
        /// <summary>LOP visibility</summary>
        bool LopVisible { set; }

        /// <summary>Visibility of Path overhead infomation</summary>
        bool Visible { set; }


        /// <summary>View item - regenerator section trace major byte (hexadecimal)</summary>
        IOhByteDisplayViewItem RsA1 { get; }

        /// <summary>View item - regenerator section trace minor bytes (hexadecimal)</summary>
        IOhByteDisplayViewItem RsA2 { get; }      

        /// <summary>View item - regenerator section C11 trace ID (hexadecimal)</summary>
        IOhByteDisplayViewItem RsJ0Z0 { get; }
        
        /// <summary>View item - regenerator section section error check code (hexadecimal)</summary>
        IOhByteDisplayViewItem RsB1 { get; }

        /// <summary>View item - regenerator section order wire (hexadecimal) </summary>
        IOhByteDisplayViewItem RsE1 { get; }

        /// <summary>View item - regenerator section F1 (hexadecimal)</summary>
        IOhByteDisplayViewItem RsF1 { get; }        

        /// <summary>View item - regenerator section D1-D3 message channel, byte D1 (hexadecimal)</summary>
        IOhByteDisplayViewItem RsD1 { get; }
    
        /// <summary>View item - regenerator section D1-D3 message channel, byte D2 (hexadecimal)</summary>
        IOhByteDisplayViewItem RsD2 { get; }

        /// <summary>View item - regenerator section D1-D3 message channel, byte D3 (hexadecimal)</summary>
        IOhByteDisplayViewItem RsD3 { get; }
    
        /// <summary>View item - multiplexer section H1 (hexadecimal)</summary>
        IOhByteDisplayViewItem MsH1 { get; }

        /// <summary>View item - multiplexer section H2 (hexadecimal)</summary>
        IOhByteDisplayViewItem MsH2 { get; }

        /// <summary>View item - multiplexer section H3 (hexadecimal)</summary>
        IOhByteDisplayViewItem MsH3 { get; }
    
        /// <summary>View item - multiplexer section B2 (hexadecimal) </summary>
        IOhByteDisplayViewItem MsB2 { get; }

        /// <summary>View item - multiplexer section K1 (hexadecimal)</summary>
        IOhByteDisplayViewItem MsK1 { get; }

        /// <summary>View item - multiplexer section K2 (hexadecimal)</summary>
        IOhByteDisplayViewItem MsK2 { get; }

        /// <summary>View item - multiplexer section D4-D12 message channel, byte D4 (hexadecimal)</summary>
        IOhByteDisplayViewItem MsD4 { get; }

        /// <summary>View item - multiplexer section D4-D12 message channel, byte D5 (hexadecimal)</summary>
        IOhByteDisplayViewItem MsD5 { get; }

        /// <summary>View item - multiplexer section D4-D12 message channel, byte D6 (hexadecimal)</summary>
        IOhByteDisplayViewItem MsD6 { get; }

        /// <summary>View item - multiplexer section D4-D12 message channel, byte D7 (hexadecimal)</summary>
        IOhByteDisplayViewItem MsD7 { get; }

        /// <summary>View item - multiplexer section D4-D12 message channel, byte D8 (hexadecimal)</summary>
        IOhByteDisplayViewItem MsD8 { get; }

        /// <summary>View item - multiplexer section D4-D12 message channel, byte D9 (hexadecimal)</summary>
        IOhByteDisplayViewItem MsD9 { get; }

        /// <summary>View item - multiplexer section D4-D12 message channel, byte D10 (hexadecimal)</summary>
        IOhByteDisplayViewItem MsD10 { get; }

        /// <summary>View item - multiplexer section D4-D12 message channel, byte D11 (hexadecimal)</summary>
        IOhByteDisplayViewItem MsD11 { get; }

        /// <summary>View item - multiplexer section D4-D12 message channel, byte D12 (hexadecimal)</summary>
        IOhByteDisplayViewItem MsD12 { get; }
                    
        /// <summary>View item - multiplexer section S1 (hexadecimal) </summary>
        IOhByteDisplayViewItem MsS1Z1 { get; }
        
        /// <summary>View item - multiplexer section M0(M1) (hexadecimal) </summary>
        IOhByteDisplayViewItem MsM0M1Z2 { get; }

        /// <summary>View item - multiplexer section E2 (hexadecimal)</summary>
        IOhByteDisplayViewItem MsE2 { get; }

        /// <summary>View item - higher order path trace byte (hexadecimal)</summary>
        IOhByteDisplayViewItem HopJ1 { get; }

        /// <summary>View item - higher order path BIP byte (hexadecimal) </summary>
        IOhByteDisplayViewItem HopB3 { get; }

        /// <summary>View item - higher order path signal label byte (hexadecimal) </summary>
        IOhByteDisplayViewItem HopC2 { get; }

        /// <summary>View item - higher order path REI (hexadecimal) </summary>
        IOhByteDisplayViewItem HopG1 { get; }

        /// <summary>View item - higher order path user byte f2 (hexadecimal)</summary>                
        IOhByteDisplayViewItem HopF2 { get; }        

        /// <summary>View item - higher order path multi rame byte (hexadecimal) </summary>
        IOhByteDisplayViewItem HopH4 { get; }

        /// <summary>View item - higher order path user byte (hexadecimal)</summary>                
        IOhByteDisplayViewItem HopF3 { get; }        

        /// <summary>View item - higher order path user byte (hexadecimal)</summary>                
        IOhByteDisplayViewItem HopK3 { get; }

        /// <summary>View item - higher order path NR (hexadecimal)</summary>                
        IOhByteDisplayViewItem HopN1 { get; }        

        /// <summary>View item - lower order path byte, V5(hexadecimal) </summary>
        IOhByteDisplayViewItem LopV5 { get; }

        /// <summary>View item - lower order path trace byte, J2 (hexadecimal) </summary>
        IOhByteDisplayViewItem LopJ2 { get; }

        /// <summary>View item - lower order path REI, N2 (hexadecimal) </summary>
        IOhByteDisplayViewItem LopN2 { get; }

        /// <summary>View item - lower order path multi rame byte, K4 (hexadecimal) </summary>
        IOhByteDisplayViewItem LopK4 { get; }
    }
}
