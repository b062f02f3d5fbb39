namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {
    
    
    /// <summary>
    /// Error Types
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("InteropClassGenerator", "1.0.0.0")]
    public enum EE4ErrorType : int {
        
        /// <summary>
        /// Parity error on D1-D3 Bytes
        /// </summary>
        e4ParityErrorD1D3 = 0,
        
        /// <summary>
        /// Parity error on D4-D12 Bytes
        /// </summary>
        e4ParityErrorD4D12 = 1,
        
        /// <summary>
        /// Parity error on B2 Bytes
        /// </summary>
        e4ParityErrorB2 = 2,
        
        /// <summary>
        /// Parity error on EM Bytes
        /// </summary>
        e4ParityErrorE3EM = 3,
        
        /// <summary>
        /// Bpv
        /// </summary>
        e4Bpv = 4,
        
        /// <summary>
        /// Bpv on LSB ATM cell Header
        /// </summary>
        e4BpvWithAtmHeaderLsbCorrupted = 5,
    }
    
    /// <summary>
    /// Remote Alarm Indication
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("InteropClassGenerator", "1.0.0.0")]
    public enum EE4AlarmType : int {
        
        /// <summary>
        /// Signal don't recognized by the instrument
        /// </summary>
        e4Uneqp = 33,
        
        /// <summary>
        /// Loss of Frame Alignement
        /// </summary>
        e4Oof = 34,
        
        /// <summary>
        /// Loss Of Pointer
        /// </summary>
        e4Lop = 35,
        
        /// <summary>
        /// Mismatch of Payload
        /// </summary>
        e4Easp = 37,
        
        /// <summary>
        /// Path Level
        /// </summary>
        e4Pais = 50,
        
        /// <summary>
        /// Path Remote Defect Indication
        /// </summary>
        e4Prdi = 51,
        
        /// <summary>
        /// Loss of Signal
        /// </summary>
        e4Los = 49,
        
        /// <summary>
        /// Path Signal Label Mismatch
        /// </summary>
        e4Slm = 55,
        
        /// <summary>
        /// Degraded or Excessive BER
        /// </summary>
        e4Sd_Sf = 54,
        
        /// <summary>
        /// Section
        /// </summary>
        e4Sais = 52,
        
        /// <summary>
        /// Line
        /// </summary>
        e4Lais = 38,
        
        /// <summary>
        /// K1 and K2 Byte Analysis
        /// </summary>
        e4ApsFailure = 39,
        
        /// <summary>
        /// Loss of Multiframe
        /// </summary>
        e4Lomf = 61,
        
        /// <summary>
        /// Extra unit not equipped
        /// </summary>
        e4OtuUneq = 62,
        
        /// <summary>
        /// ODU Locked
        /// </summary>
        e4OduLck = 63,
        
        /// <summary>
        /// ODU Alarm Indication Signal
        /// </summary>
        e4OduAis = 65,
        
        /// <summary>
        /// ODU Open Connection Indication
        /// </summary>
        e4OduOci = 48,
        
        /// <summary>
        /// Trail Trace Identifier Mismatch
        /// </summary>
        e4Tim = 64,
        
        /// <summary>
        /// Optical Transport Unit Trail Trace Identifier Mismatch
        /// </summary>
        e4OtuTim = 67,
        
        /// <summary>
        /// Optical Transport Unit Alarm Indication Signal
        /// </summary>
        e4OtuAis = 66,
    }
    
    /// <summary>
    /// Error injection type (Mono or Burst)
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("InteropClassGenerator", "1.0.0.0")]
    public enum EErrorGenerationMode : int {
        
        /// <summary>
        /// Monoshot Manual Errors
        /// </summary>
        eManualInjection = 117,
        
        /// <summary>
        /// Automated Errors
        /// </summary>
        eAutomatedInjection = 118,
    }
    
    /// <summary>
    /// Termination Type
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("InteropClassGenerator", "1.0.0.0")]
    public enum ETerminationMode : int {
        
        /// <summary>
        /// Bridged
        /// </summary>
        eBridged = 216,
        
        /// <summary>
        /// Monitor
        /// </summary>
        eMonitor = 217,
    }
    
    /// <summary>
    /// LBO Type
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("InteropClassGenerator", "1.0.0.0")]
    public enum ELbo : int {
        
        /// <summary>
        /// 0db + 0 feet
        /// </summary>
        eLbo0db0ft = 501,
        
        /// <summary>
        /// 7.5db + 225 feet
        /// </summary>
        eLbo7p5db225ft = 507,
    }
    
    /// <summary>
    /// Type of coding
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("InteropClassGenerator", "1.0.0.0")]
    public enum ELineCoding : int {
        
        /// <summary>
        /// 0 (B3ZS)
        /// </summary>
        eLineCodingB3Zs = 524,
        
        /// <summary>
        /// 2 (CMI)
        /// </summary>
        eLineCodingCmi = 525,
    }
}
