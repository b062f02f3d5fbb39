using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Kernos.UI.Framework.TextInput
{
  partial class T50KeypadControl
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private KeypadButton m_btn1;
    private KeypadButton m_btn2;
    private KeypadButton m_btn3;
    private KeypadButton m_btn4;
    private KeypadButton m_btn5;
    private KeypadButton m_btn6;
    private KeypadButton m_btn7;
    private KeypadButton m_btn8;
    private KeypadButton m_btn9;
    private KeypadButton m_btn0;
    private KeypadButton m_btnArrowLeft;
    private KeypadButton m_btnArrowRight;
    private KeypadButton m_btnTab;
    private KeypadButton m_btnDot;
    private KeypadButton m_btnMinus;
    private KeypadButton m_btnEqual;
    private KeypadButton m_btnTilde;
    private KeypadButton m_btnQ;
    private KeypadButton m_btnW;
    private KeypadButton m_btnE;
    private KeypadButton m_btnR;
    private KeypadButton m_btnT;
    private KeypadButton m_btnY;
    private KeypadButton m_btnU;
    private KeypadButton m_btnI;
    private KeypadButton m_btnO;
    private KeypadButton m_btnP;
    private KeypadButton m_btnL;
    private KeypadButton m_btnK;
    private KeypadButton m_btnJ;
    private KeypadButton m_btnH;
    private KeypadButton m_btnG;
    private KeypadButton m_btnF;
    private KeypadButton m_btnD;
    private KeypadButton m_btnS;
    private KeypadButton m_btnA;
    private KeypadButton m_btnM;
    private KeypadButton m_btnN;
    private KeypadButton m_btnB;
    private KeypadButton m_btnV;
    private KeypadButton m_btnC;
    private KeypadButton m_btnX;
    private KeypadButton m_btnZ;
    private KeypadButton m_btnBracketL;
    private KeypadButton m_btnBracketR;
    private KeypadButton m_btnBackSlash;
    private NonSelectableLedButton m_btnCaps;
    private NonSelectableLedButton m_btnShiftL;
    private KeypadButton m_btnColon;
    private NonSelectableLedButton m_btnShiftR;
    private KeypadButton m_btnEnter;
    private KeypadButton m_btnSpace;
    private NonSelectableLedButton m_btnCtrlChar;
    private KeypadButton m_btnDelete;
    private KeypadButton m_btnBack;
    private KeypadButton m_btnComma;
    private KeypadButton m_btnApostrophe;
    private KeypadButton m_btnSlash;

    #region Windows Form Designer generated code

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(T50KeypadControl));
      this.m_btn1 = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btn2 = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btn3 = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btn4 = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btn5 = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btn6 = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btn7 = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btn8 = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btn9 = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btn0 = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btnArrowLeft = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btnArrowRight = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btnTab = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btnDot = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btnMinus = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btnEqual = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btnTilde = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btnQ = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btnW = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btnE = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btnR = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btnT = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btnY = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btnU = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btnI = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btnO = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btnP = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btnL = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btnK = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btnJ = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btnH = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btnG = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btnF = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btnD = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btnS = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btnA = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btnM = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btnN = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btnB = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btnV = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btnC = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btnX = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btnZ = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btnBracketL = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btnBracketR = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btnBackSlash = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btnCaps = new Ralsanex.Kernos.Windows.Controls.NonSelectableLedButton();
      this.m_btnShiftL = new Ralsanex.Kernos.Windows.Controls.NonSelectableLedButton();
      this.m_btnComma = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btnShiftR = new Ralsanex.Kernos.Windows.Controls.NonSelectableLedButton();
      this.m_btnEnter = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton(false);
      this.m_btnSpace = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btnCtrlChar = new Ralsanex.Kernos.Windows.Controls.NonSelectableLedButton();
      this.m_btnDelete = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btnBack = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btnColon = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btnApostrophe = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.m_btnSlash = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
      this.SuspendLayout();
      // 
      // m_btn1
      // 
      this.m_btn1.AvsRegistrationName = null;
      this.m_btn1.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btn1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btn1.Location = new System.Drawing.Point(41, 3);
      this.m_btn1.Name = "m_btn1";
      this.m_btn1.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btn1.SendKeyString = "";
      this.m_btn1.Size = new System.Drawing.Size(36, 40);
      this.m_btn1.TabIndex = 0;
      this.m_btn1.Text = "1";
      this.m_btn1.UseVisualStyleBackColor = true;
      // 
      // m_btn2
      // 
      this.m_btn2.AvsRegistrationName = null;
      this.m_btn2.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btn2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btn2.Location = new System.Drawing.Point(79, 3);
      this.m_btn2.Name = "m_btn2";
      this.m_btn2.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btn2.SendKeyString = "";
      this.m_btn2.Size = new System.Drawing.Size(36, 40);
      this.m_btn2.TabIndex = 1;
      this.m_btn2.Text = "2";
      this.m_btn2.UseVisualStyleBackColor = true;
      // 
      // m_btn3
      // 
      this.m_btn3.AvsRegistrationName = null;
      this.m_btn3.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btn3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btn3.Location = new System.Drawing.Point(117, 3);
      this.m_btn3.Name = "m_btn3";
      this.m_btn3.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btn3.SendKeyString = "";
      this.m_btn3.Size = new System.Drawing.Size(36, 40);
      this.m_btn3.TabIndex = 2;
      this.m_btn3.Text = "3";
      this.m_btn3.UseVisualStyleBackColor = true;
      // 
      // m_btn4
      // 
      this.m_btn4.AvsRegistrationName = null;
      this.m_btn4.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btn4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btn4.Location = new System.Drawing.Point(155, 3);
      this.m_btn4.Name = "m_btn4";
      this.m_btn4.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btn4.SendKeyString = "";
      this.m_btn4.Size = new System.Drawing.Size(36, 40);
      this.m_btn4.TabIndex = 3;
      this.m_btn4.Text = "4";
      this.m_btn4.UseVisualStyleBackColor = true;
      // 
      // m_btn5
      // 
      this.m_btn5.AvsRegistrationName = null;
      this.m_btn5.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btn5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btn5.Location = new System.Drawing.Point(193, 3);
      this.m_btn5.Name = "m_btn5";
      this.m_btn5.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btn5.SendKeyString = "";
      this.m_btn5.Size = new System.Drawing.Size(36, 40);
      this.m_btn5.TabIndex = 4;
      this.m_btn5.Text = "5";
      this.m_btn5.UseVisualStyleBackColor = true;
      // 
      // m_btn6
      // 
      this.m_btn6.AvsRegistrationName = null;
      this.m_btn6.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btn6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btn6.Location = new System.Drawing.Point(231, 3);
      this.m_btn6.Name = "m_btn6";
      this.m_btn6.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btn6.SendKeyString = "";
      this.m_btn6.Size = new System.Drawing.Size(36, 40);
      this.m_btn6.TabIndex = 5;
      this.m_btn6.Text = "6";
      this.m_btn6.UseVisualStyleBackColor = true;
      // 
      // m_btn7
      // 
      this.m_btn7.AvsRegistrationName = null;
      this.m_btn7.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btn7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btn7.Location = new System.Drawing.Point(269, 3);
      this.m_btn7.Name = "m_btn7";
      this.m_btn7.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btn7.SendKeyString = "";
      this.m_btn7.Size = new System.Drawing.Size(36, 40);
      this.m_btn7.TabIndex = 6;
      this.m_btn7.Text = "7";
      this.m_btn7.UseVisualStyleBackColor = true;
      // 
      // m_btn8
      // 
      this.m_btn8.AvsRegistrationName = null;
      this.m_btn8.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btn8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btn8.Location = new System.Drawing.Point(307, 3);
      this.m_btn8.Name = "m_btn8";
      this.m_btn8.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btn8.SendKeyString = "";
      this.m_btn8.Size = new System.Drawing.Size(36, 40);
      this.m_btn8.TabIndex = 7;
      this.m_btn8.Text = "8";
      this.m_btn8.UseVisualStyleBackColor = true;
      // 
      // m_btn9
      // 
      this.m_btn9.AvsRegistrationName = null;
      this.m_btn9.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btn9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btn9.Location = new System.Drawing.Point(345, 3);
      this.m_btn9.Name = "m_btn9";
      this.m_btn9.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btn9.SendKeyString = "";
      this.m_btn9.Size = new System.Drawing.Size(36, 40);
      this.m_btn9.TabIndex = 8;
      this.m_btn9.Text = "9";
      this.m_btn9.UseVisualStyleBackColor = true;
      // 
      // m_btn0
      // 
      this.m_btn0.AvsRegistrationName = null;
      this.m_btn0.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btn0.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btn0.Location = new System.Drawing.Point(383, 3);
      this.m_btn0.Name = "m_btn0";
      this.m_btn0.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btn0.SendKeyString = "";
      this.m_btn0.Size = new System.Drawing.Size(36, 40);
      this.m_btn0.TabIndex = 9;
      this.m_btn0.Text = "0";
      this.m_btn0.UseVisualStyleBackColor = true;
      // 
      // m_btnArrowLeft
      // 
      this.m_btnArrowLeft.AvsRegistrationName = null;
      this.m_btnArrowLeft.BackColor = System.Drawing.Color.LightSteelBlue;
      this.m_btnArrowLeft.Font = new System.Drawing.Font("Wingdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
      this.m_btnArrowLeft.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btnArrowLeft.Location = new System.Drawing.Point(3, 173);
      this.m_btnArrowLeft.Name = "m_btnArrowLeft";
      this.m_btnArrowLeft.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_LEFT;
      this.m_btnArrowLeft.SendKeyString = "";
      this.m_btnArrowLeft.Size = new System.Drawing.Size(36, 40);
      this.m_btnArrowLeft.TabIndex = 13;
      this.m_btnArrowLeft.Text = "ç";
      this.m_btnArrowLeft.UseVisualStyleBackColor = false;
      // 
      // m_btnArrowRight
      // 
      this.m_btnArrowRight.AvsRegistrationName = null;
      this.m_btnArrowRight.BackColor = System.Drawing.Color.LightSteelBlue;
      this.m_btnArrowRight.Font = new System.Drawing.Font("Wingdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
      this.m_btnArrowRight.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btnArrowRight.Location = new System.Drawing.Point(41, 173);
      this.m_btnArrowRight.Name = "m_btnArrowRight";
      this.m_btnArrowRight.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_RIGHT;
      this.m_btnArrowRight.SendKeyString = "";
      this.m_btnArrowRight.Size = new System.Drawing.Size(36, 40);
      this.m_btnArrowRight.TabIndex = 14;
      this.m_btnArrowRight.Text = "è";
      this.m_btnArrowRight.UseVisualStyleBackColor = false;
      // 
      // m_btnTab
      // 
      this.m_btnTab.AvsRegistrationName = null;
      this.m_btnTab.Enabled = false;
      this.m_btnTab.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btnTab.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btnTab.Image = ((System.Drawing.Image)(resources.GetObject("m_btnTab.Image")));
      this.m_btnTab.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.m_btnTab.ImageMargins = new System.Drawing.Printing.Margins(5, 0, 0, 0);
      this.m_btnTab.Location = new System.Drawing.Point(3, 45);
      this.m_btnTab.Name = "m_btnTab";
      this.m_btnTab.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btnTab.SendKeyString = "";
      this.m_btnTab.Size = new System.Drawing.Size(72, 40);
      this.m_btnTab.TabIndex = 15;
      this.m_btnTab.Text = "Tab";
      this.m_btnTab.UseVisualStyleBackColor = true;
      // 
      // m_btnDot
      // 
      this.m_btnDot.AvsRegistrationName = null;
      this.m_btnDot.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btnDot.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btnDot.Location = new System.Drawing.Point(403, 131);
      this.m_btnDot.Name = "m_btnDot";
      this.m_btnDot.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btnDot.SendKeyString = "";
      this.m_btnDot.Size = new System.Drawing.Size(36, 40);
      this.m_btnDot.TabIndex = 16;
      this.m_btnDot.Text = ".";
      this.m_btnDot.UseVisualStyleBackColor = true;
      // 
      // m_btnMinus
      // 
      this.m_btnMinus.AvsRegistrationName = null;
      this.m_btnMinus.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btnMinus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btnMinus.Location = new System.Drawing.Point(421, 3);
      this.m_btnMinus.Name = "m_btnMinus";
      this.m_btnMinus.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btnMinus.SendKeyString = "";
      this.m_btnMinus.Size = new System.Drawing.Size(36, 40);
      this.m_btnMinus.TabIndex = 17;
      this.m_btnMinus.Text = "-";
      this.m_btnMinus.UseVisualStyleBackColor = true;
      // 
      // m_btnEqual
      // 
      this.m_btnEqual.AvsRegistrationName = null;
      this.m_btnEqual.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btnEqual.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btnEqual.Location = new System.Drawing.Point(459, 3);
      this.m_btnEqual.Name = "m_btnEqual";
      this.m_btnEqual.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btnEqual.SendKeyString = "";
      this.m_btnEqual.Size = new System.Drawing.Size(36, 40);
      this.m_btnEqual.TabIndex = 18;
      this.m_btnEqual.Text = "=";
      this.m_btnEqual.UseVisualStyleBackColor = true;
      // 
      // m_btnTilde
      // 
      this.m_btnTilde.AvsRegistrationName = null;
      this.m_btnTilde.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btnTilde.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btnTilde.Location = new System.Drawing.Point(3, 3);
      this.m_btnTilde.Name = "m_btnTilde";
      this.m_btnTilde.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btnTilde.SendKeyString = "";
      this.m_btnTilde.Size = new System.Drawing.Size(36, 40);
      this.m_btnTilde.TabIndex = 19;
      this.m_btnTilde.Text = "`";
      this.m_btnTilde.UseVisualStyleBackColor = true;
      // 
      // m_btnQ
      // 
      this.m_btnQ.AvsRegistrationName = null;
      this.m_btnQ.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btnQ.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btnQ.Location = new System.Drawing.Point(77, 45);
      this.m_btnQ.Name = "m_btnQ";
      this.m_btnQ.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btnQ.SendKeyString = "";
      this.m_btnQ.Size = new System.Drawing.Size(36, 40);
      this.m_btnQ.TabIndex = 20;
      this.m_btnQ.Text = "q";
      this.m_btnQ.UseVisualStyleBackColor = true;
      // 
      // m_btnW
      // 
      this.m_btnW.AvsRegistrationName = null;
      this.m_btnW.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btnW.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btnW.Location = new System.Drawing.Point(115, 45);
      this.m_btnW.Name = "m_btnW";
      this.m_btnW.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btnW.SendKeyString = "";
      this.m_btnW.Size = new System.Drawing.Size(36, 40);
      this.m_btnW.TabIndex = 21;
      this.m_btnW.Text = "w";
      this.m_btnW.UseVisualStyleBackColor = true;
      // 
      // m_btnE
      // 
      this.m_btnE.AvsRegistrationName = null;
      this.m_btnE.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btnE.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btnE.Location = new System.Drawing.Point(153, 45);
      this.m_btnE.Name = "m_btnE";
      this.m_btnE.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btnE.SendKeyString = "";
      this.m_btnE.Size = new System.Drawing.Size(36, 40);
      this.m_btnE.TabIndex = 22;
      this.m_btnE.Text = "e";
      this.m_btnE.UseVisualStyleBackColor = true;
      // 
      // m_btnR
      // 
      this.m_btnR.AvsRegistrationName = null;
      this.m_btnR.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btnR.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btnR.Location = new System.Drawing.Point(191, 45);
      this.m_btnR.Name = "m_btnR";
      this.m_btnR.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btnR.SendKeyString = "";
      this.m_btnR.Size = new System.Drawing.Size(36, 40);
      this.m_btnR.TabIndex = 23;
      this.m_btnR.Text = "r";
      this.m_btnR.UseVisualStyleBackColor = true;
      // 
      // m_btnT
      // 
      this.m_btnT.AvsRegistrationName = null;
      this.m_btnT.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btnT.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btnT.Location = new System.Drawing.Point(229, 45);
      this.m_btnT.Name = "m_btnT";
      this.m_btnT.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btnT.SendKeyString = "";
      this.m_btnT.Size = new System.Drawing.Size(36, 40);
      this.m_btnT.TabIndex = 24;
      this.m_btnT.Text = "t";
      this.m_btnT.UseVisualStyleBackColor = true;
      // 
      // m_btnY
      // 
      this.m_btnY.AvsRegistrationName = null;
      this.m_btnY.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btnY.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btnY.Location = new System.Drawing.Point(267, 45);
      this.m_btnY.Name = "m_btnY";
      this.m_btnY.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btnY.SendKeyString = "";
      this.m_btnY.Size = new System.Drawing.Size(36, 40);
      this.m_btnY.TabIndex = 25;
      this.m_btnY.Text = "y";
      this.m_btnY.UseVisualStyleBackColor = true;
      // 
      // m_btnU
      // 
      this.m_btnU.AvsRegistrationName = null;
      this.m_btnU.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btnU.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btnU.Location = new System.Drawing.Point(305, 45);
      this.m_btnU.Name = "m_btnU";
      this.m_btnU.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btnU.SendKeyString = "";
      this.m_btnU.Size = new System.Drawing.Size(36, 40);
      this.m_btnU.TabIndex = 26;
      this.m_btnU.Text = "u";
      this.m_btnU.UseVisualStyleBackColor = true;
      // 
      // m_btnI
      // 
      this.m_btnI.AvsRegistrationName = null;
      this.m_btnI.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btnI.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btnI.Location = new System.Drawing.Point(343, 45);
      this.m_btnI.Name = "m_btnI";
      this.m_btnI.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btnI.SendKeyString = "";
      this.m_btnI.Size = new System.Drawing.Size(36, 40);
      this.m_btnI.TabIndex = 27;
      this.m_btnI.Text = "i";
      this.m_btnI.UseVisualStyleBackColor = true;
      // 
      // m_btnO
      // 
      this.m_btnO.AvsRegistrationName = null;
      this.m_btnO.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btnO.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btnO.Location = new System.Drawing.Point(381, 45);
      this.m_btnO.Name = "m_btnO";
      this.m_btnO.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btnO.SendKeyString = "";
      this.m_btnO.Size = new System.Drawing.Size(36, 40);
      this.m_btnO.TabIndex = 28;
      this.m_btnO.Text = "o";
      this.m_btnO.UseVisualStyleBackColor = true;
      // 
      // m_btnP
      // 
      this.m_btnP.AvsRegistrationName = null;
      this.m_btnP.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btnP.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btnP.Location = new System.Drawing.Point(419, 45);
      this.m_btnP.Name = "m_btnP";
      this.m_btnP.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btnP.SendKeyString = "";
      this.m_btnP.Size = new System.Drawing.Size(36, 40);
      this.m_btnP.TabIndex = 29;
      this.m_btnP.Text = "p";
      this.m_btnP.UseVisualStyleBackColor = true;
      // 
      // m_btnL
      // 
      this.m_btnL.AvsRegistrationName = null;
      this.m_btnL.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btnL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btnL.Location = new System.Drawing.Point(391, 88);
      this.m_btnL.Name = "m_btnL";
      this.m_btnL.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btnL.SendKeyString = "";
      this.m_btnL.Size = new System.Drawing.Size(36, 40);
      this.m_btnL.TabIndex = 38;
      this.m_btnL.Text = "l";
      this.m_btnL.UseVisualStyleBackColor = true;
      // 
      // m_btnK
      // 
      this.m_btnK.AvsRegistrationName = null;
      this.m_btnK.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btnK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btnK.Location = new System.Drawing.Point(353, 88);
      this.m_btnK.Name = "m_btnK";
      this.m_btnK.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btnK.SendKeyString = "";
      this.m_btnK.Size = new System.Drawing.Size(36, 40);
      this.m_btnK.TabIndex = 37;
      this.m_btnK.Text = "k";
      this.m_btnK.UseVisualStyleBackColor = true;
      // 
      // m_btnJ
      // 
      this.m_btnJ.AvsRegistrationName = null;
      this.m_btnJ.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btnJ.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btnJ.Location = new System.Drawing.Point(315, 88);
      this.m_btnJ.Name = "m_btnJ";
      this.m_btnJ.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btnJ.SendKeyString = "";
      this.m_btnJ.Size = new System.Drawing.Size(36, 40);
      this.m_btnJ.TabIndex = 36;
      this.m_btnJ.Text = "j";
      this.m_btnJ.UseVisualStyleBackColor = true;
      // 
      // m_btnH
      // 
      this.m_btnH.AvsRegistrationName = null;
      this.m_btnH.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btnH.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btnH.Location = new System.Drawing.Point(277, 88);
      this.m_btnH.Name = "m_btnH";
      this.m_btnH.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btnH.SendKeyString = "";
      this.m_btnH.Size = new System.Drawing.Size(36, 40);
      this.m_btnH.TabIndex = 35;
      this.m_btnH.Text = "h";
      this.m_btnH.UseVisualStyleBackColor = true;
      // 
      // m_btnG
      // 
      this.m_btnG.AvsRegistrationName = null;
      this.m_btnG.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btnG.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btnG.Location = new System.Drawing.Point(239, 88);
      this.m_btnG.Name = "m_btnG";
      this.m_btnG.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btnG.SendKeyString = "";
      this.m_btnG.Size = new System.Drawing.Size(36, 40);
      this.m_btnG.TabIndex = 34;
      this.m_btnG.Text = "g";
      this.m_btnG.UseVisualStyleBackColor = true;
      // 
      // m_btnF
      // 
      this.m_btnF.AvsRegistrationName = null;
      this.m_btnF.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btnF.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btnF.Location = new System.Drawing.Point(201, 88);
      this.m_btnF.Name = "m_btnF";
      this.m_btnF.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btnF.SendKeyString = "";
      this.m_btnF.Size = new System.Drawing.Size(36, 40);
      this.m_btnF.TabIndex = 33;
      this.m_btnF.Text = "f";
      this.m_btnF.UseVisualStyleBackColor = true;
      // 
      // m_btnD
      // 
      this.m_btnD.AvsRegistrationName = null;
      this.m_btnD.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btnD.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btnD.Location = new System.Drawing.Point(163, 88);
      this.m_btnD.Name = "m_btnD";
      this.m_btnD.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btnD.SendKeyString = "";
      this.m_btnD.Size = new System.Drawing.Size(36, 40);
      this.m_btnD.TabIndex = 32;
      this.m_btnD.Text = "d";
      this.m_btnD.UseVisualStyleBackColor = true;
      // 
      // m_btnS
      // 
      this.m_btnS.AvsRegistrationName = null;
      this.m_btnS.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btnS.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btnS.Location = new System.Drawing.Point(125, 88);
      this.m_btnS.Name = "m_btnS";
      this.m_btnS.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btnS.SendKeyString = "";
      this.m_btnS.Size = new System.Drawing.Size(36, 40);
      this.m_btnS.TabIndex = 31;
      this.m_btnS.Text = "s";
      this.m_btnS.UseVisualStyleBackColor = true;
      // 
      // m_btnA
      // 
      this.m_btnA.AvsRegistrationName = null;
      this.m_btnA.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btnA.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btnA.Location = new System.Drawing.Point(87, 88);
      this.m_btnA.Name = "m_btnA";
      this.m_btnA.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btnA.SendKeyString = "";
      this.m_btnA.Size = new System.Drawing.Size(36, 40);
      this.m_btnA.TabIndex = 30;
      this.m_btnA.Text = "a";
      this.m_btnA.UseVisualStyleBackColor = true;
      // 
      // m_btnM
      // 
      this.m_btnM.AvsRegistrationName = null;
      this.m_btnM.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btnM.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btnM.Location = new System.Drawing.Point(327, 131);
      this.m_btnM.Name = "m_btnM";
      this.m_btnM.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btnM.SendKeyString = "";
      this.m_btnM.Size = new System.Drawing.Size(36, 40);
      this.m_btnM.TabIndex = 45;
      this.m_btnM.Text = "m";
      this.m_btnM.UseVisualStyleBackColor = true;
      // 
      // m_btnN
      // 
      this.m_btnN.AvsRegistrationName = null;
      this.m_btnN.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btnN.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btnN.Location = new System.Drawing.Point(289, 131);
      this.m_btnN.Name = "m_btnN";
      this.m_btnN.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btnN.SendKeyString = "";
      this.m_btnN.Size = new System.Drawing.Size(36, 40);
      this.m_btnN.TabIndex = 44;
      this.m_btnN.Text = "n";
      this.m_btnN.UseVisualStyleBackColor = true;
      // 
      // m_btnB
      // 
      this.m_btnB.AvsRegistrationName = null;
      this.m_btnB.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btnB.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btnB.Location = new System.Drawing.Point(251, 131);
      this.m_btnB.Name = "m_btnB";
      this.m_btnB.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btnB.SendKeyString = "";
      this.m_btnB.Size = new System.Drawing.Size(36, 40);
      this.m_btnB.TabIndex = 43;
      this.m_btnB.Text = "b";
      this.m_btnB.UseVisualStyleBackColor = true;
      // 
      // m_btnV
      // 
      this.m_btnV.AvsRegistrationName = null;
      this.m_btnV.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btnV.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btnV.Location = new System.Drawing.Point(213, 131);
      this.m_btnV.Name = "m_btnV";
      this.m_btnV.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btnV.SendKeyString = "";
      this.m_btnV.Size = new System.Drawing.Size(36, 40);
      this.m_btnV.TabIndex = 42;
      this.m_btnV.Text = "v";
      this.m_btnV.UseVisualStyleBackColor = true;
      // 
      // m_btnC
      // 
      this.m_btnC.AvsRegistrationName = null;
      this.m_btnC.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btnC.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btnC.Location = new System.Drawing.Point(175, 131);
      this.m_btnC.Name = "m_btnC";
      this.m_btnC.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btnC.SendKeyString = "";
      this.m_btnC.Size = new System.Drawing.Size(36, 40);
      this.m_btnC.TabIndex = 41;
      this.m_btnC.Text = "c";
      this.m_btnC.UseVisualStyleBackColor = true;
      // 
      // m_btnX
      // 
      this.m_btnX.AvsRegistrationName = null;
      this.m_btnX.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btnX.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btnX.Location = new System.Drawing.Point(137, 131);
      this.m_btnX.Name = "m_btnX";
      this.m_btnX.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btnX.SendKeyString = "";
      this.m_btnX.Size = new System.Drawing.Size(36, 40);
      this.m_btnX.TabIndex = 40;
      this.m_btnX.Text = "x";
      this.m_btnX.UseVisualStyleBackColor = true;
      // 
      // m_btnZ
      // 
      this.m_btnZ.AvsRegistrationName = null;
      this.m_btnZ.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btnZ.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btnZ.Location = new System.Drawing.Point(99, 131);
      this.m_btnZ.Name = "m_btnZ";
      this.m_btnZ.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btnZ.SendKeyString = "";
      this.m_btnZ.Size = new System.Drawing.Size(36, 40);
      this.m_btnZ.TabIndex = 39;
      this.m_btnZ.Text = "z";
      this.m_btnZ.UseVisualStyleBackColor = true;
      // 
      // m_btnBracketL
      // 
      this.m_btnBracketL.AvsRegistrationName = null;
      this.m_btnBracketL.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btnBracketL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btnBracketL.Location = new System.Drawing.Point(457, 45);
      this.m_btnBracketL.Name = "m_btnBracketL";
      this.m_btnBracketL.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btnBracketL.SendKeyString = "";
      this.m_btnBracketL.Size = new System.Drawing.Size(36, 40);
      this.m_btnBracketL.TabIndex = 46;
      this.m_btnBracketL.Text = "[";
      this.m_btnBracketL.UseVisualStyleBackColor = true;
      // 
      // m_btnBracketR
      // 
      this.m_btnBracketR.AvsRegistrationName = null;
      this.m_btnBracketR.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btnBracketR.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btnBracketR.Location = new System.Drawing.Point(495, 45);
      this.m_btnBracketR.Name = "m_btnBracketR";
      this.m_btnBracketR.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btnBracketR.SendKeyString = "";
      this.m_btnBracketR.Size = new System.Drawing.Size(36, 40);
      this.m_btnBracketR.TabIndex = 47;
      this.m_btnBracketR.Text = "]";
      this.m_btnBracketR.UseVisualStyleBackColor = true;
      // 
      // m_btnBackSlash
      // 
      this.m_btnBackSlash.AvsRegistrationName = null;
      this.m_btnBackSlash.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btnBackSlash.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btnBackSlash.Location = new System.Drawing.Point(533, 45);
      this.m_btnBackSlash.Name = "m_btnBackSlash";
      this.m_btnBackSlash.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btnBackSlash.SendKeyString = "";
      this.m_btnBackSlash.Size = new System.Drawing.Size(58, 40);
      this.m_btnBackSlash.TabIndex = 48;
      this.m_btnBackSlash.Text = "\\";
      this.m_btnBackSlash.UseVisualStyleBackColor = true;
      // 
      // m_btnCaps
      // 
      this.m_btnCaps.AvsRegistrationName = null;
      this.m_btnCaps.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btnCaps.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btnCaps.Image = ((System.Drawing.Image)(resources.GetObject("m_btnCaps.Image")));
      this.m_btnCaps.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.m_btnCaps.ImageMargins = new System.Drawing.Printing.Margins(5, 0, 0, 0);
      this.m_btnCaps.LedMargins = new System.Drawing.Printing.Margins(5, 5, 5, 5);
      this.m_btnCaps.LedPosition = System.Drawing.ContentAlignment.MiddleRight;
      this.m_btnCaps.LedSize = new System.Drawing.Size(16, 16);
      this.m_btnCaps.Location = new System.Drawing.Point(3, 88);
      this.m_btnCaps.Name = "m_btnCaps";
      this.m_btnCaps.Size = new System.Drawing.Size(82, 40);
      this.m_btnCaps.TabIndex = 49;
      this.m_btnCaps.Text = "Caps";
      this.m_btnCaps.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.m_btnCaps.TextMargins = new System.Drawing.Printing.Margins(22, 0, 0, 0);
      this.m_btnCaps.UseVisualStyleBackColor = true;
      this.m_btnCaps.Click += new System.EventHandler(this.m_btnCaps_Click);
      // 
      // m_btnShiftL
      // 
      this.m_btnShiftL.AvsRegistrationName = null;
      this.m_btnShiftL.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btnShiftL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btnShiftL.Image = ((System.Drawing.Image)(resources.GetObject("m_btnShiftL.Image")));
      this.m_btnShiftL.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.m_btnShiftL.ImageMargins = new System.Drawing.Printing.Margins(5, 0, 0, 0);
      this.m_btnShiftL.LedMargins = new System.Drawing.Printing.Margins(5, 5, 5, 5);
      this.m_btnShiftL.LedPosition = System.Drawing.ContentAlignment.MiddleRight;
      this.m_btnShiftL.LedSize = new System.Drawing.Size(16, 16);
      this.m_btnShiftL.Location = new System.Drawing.Point(3, 131);
      this.m_btnShiftL.Name = "m_btnShiftL";
      this.m_btnShiftL.Size = new System.Drawing.Size(94, 40);
      this.m_btnShiftL.TabIndex = 50;
      this.m_btnShiftL.Text = "Shift";
      this.m_btnShiftL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.m_btnShiftL.TextMargins = new System.Drawing.Printing.Margins(22, 0, 0, 0);
      this.m_btnShiftL.UseVisualStyleBackColor = true;
      this.m_btnShiftL.Click += new System.EventHandler(this.m_btnShiftL_Click);
      // 
      // m_btnComma
      // 
      this.m_btnComma.AvsRegistrationName = null;
      this.m_btnComma.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btnComma.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btnComma.Location = new System.Drawing.Point(365, 131);
      this.m_btnComma.Name = "m_btnComma";
      this.m_btnComma.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btnComma.SendKeyString = "";
      this.m_btnComma.Size = new System.Drawing.Size(36, 40);
      this.m_btnComma.TabIndex = 51;
      this.m_btnComma.Text = ",";
      this.m_btnComma.UseVisualStyleBackColor = true;
      // 
      // m_btnShiftR
      // 
      this.m_btnShiftR.AvsRegistrationName = null;
      this.m_btnShiftR.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btnShiftR.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btnShiftR.Image = ((System.Drawing.Image)(resources.GetObject("m_btnShiftR.Image")));
      this.m_btnShiftR.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.m_btnShiftR.ImageMargins = new System.Drawing.Printing.Margins(5, 0, 0, 0);
      this.m_btnShiftR.LedMargins = new System.Drawing.Printing.Margins(5, 5, 5, 5);
      this.m_btnShiftR.LedPosition = System.Drawing.ContentAlignment.MiddleRight;
      this.m_btnShiftR.LedSize = new System.Drawing.Size(16, 16);
      this.m_btnShiftR.Location = new System.Drawing.Point(479, 131);
      this.m_btnShiftR.Name = "m_btnShiftR";
      this.m_btnShiftR.Size = new System.Drawing.Size(112, 40);
      this.m_btnShiftR.TabIndex = 53;
      this.m_btnShiftR.Text = "Shift";
      this.m_btnShiftR.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.m_btnShiftR.TextMargins = new System.Drawing.Printing.Margins(22, 0, 0, 0);
      this.m_btnShiftR.UseVisualStyleBackColor = true;
      this.m_btnShiftR.Click += new System.EventHandler(this.m_btnShiftR_Click);
      // 
      // m_btnEnter
      // 
      this.m_btnEnter.AvsRegistrationName = null;
      this.m_btnEnter.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btnEnter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btnEnter.Image = ((System.Drawing.Image)(resources.GetObject("m_btnEnter.Image")));
      this.m_btnEnter.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.m_btnEnter.ImageMargins = new System.Drawing.Printing.Margins(0, 5, 0, 0);
      this.m_btnEnter.Location = new System.Drawing.Point(505, 88);
      this.m_btnEnter.Name = "m_btnEnter";
      this.m_btnEnter.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btnEnter.SendKeyString = "";
      this.m_btnEnter.Size = new System.Drawing.Size(86, 40);
      this.m_btnEnter.TabIndex = 54;
      this.m_btnEnter.Text = "Enter";
      this.m_btnEnter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.m_btnEnter.TextMargins = new System.Drawing.Printing.Margins(18, 0, 0, 0);
      this.m_btnEnter.UseVisualStyleBackColor = true;
      // 
      // m_btnSpace
      // 
      this.m_btnSpace.AvsRegistrationName = null;
      this.m_btnSpace.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btnSpace.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btnSpace.Location = new System.Drawing.Point(99, 174);
      this.m_btnSpace.Name = "m_btnSpace";
      this.m_btnSpace.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btnSpace.SendKeyString = "";
      this.m_btnSpace.Size = new System.Drawing.Size(264, 40);
      this.m_btnSpace.TabIndex = 57;
      this.m_btnSpace.Text = "(Space)";
      this.m_btnSpace.UseVisualStyleBackColor = true;
      // 
      // m_btnCtrlChar
      // 
      this.m_btnCtrlChar.AvsRegistrationName = null;
      this.m_btnCtrlChar.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btnCtrlChar.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btnCtrlChar.ImageMargins = new System.Drawing.Printing.Margins(5, 0, 0, 0);
      this.m_btnCtrlChar.LedMargins = new System.Drawing.Printing.Margins(5, 5, 5, 5);
      this.m_btnCtrlChar.LedPosition = System.Drawing.ContentAlignment.MiddleRight;
      this.m_btnCtrlChar.LedSize = new System.Drawing.Size(16, 16);
      this.m_btnCtrlChar.Location = new System.Drawing.Point(365, 174);
      this.m_btnCtrlChar.Name = "m_btnCtrlChar";
      this.m_btnCtrlChar.Size = new System.Drawing.Size(112, 40);
      this.m_btnCtrlChar.TabIndex = 58;
      this.m_btnCtrlChar.Text = "Ctrl Char.";
      this.m_btnCtrlChar.UseVisualStyleBackColor = true;
      this.m_btnCtrlChar.Click += new System.EventHandler(this.m_btnCtrlChar_Click);
      // 
      // m_btnDelete
      // 
      this.m_btnDelete.AvsRegistrationName = null;
      this.m_btnDelete.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
      this.m_btnDelete.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btnDelete.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btnDelete.Location = new System.Drawing.Point(500, 174);
      this.m_btnDelete.Name = "m_btnDelete";
      this.m_btnDelete.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btnDelete.SendKeyString = "";
      this.m_btnDelete.Size = new System.Drawing.Size(91, 40);
      this.m_btnDelete.TabIndex = 59;
      this.m_btnDelete.Text = "Delete";
      this.m_btnDelete.UseVisualStyleBackColor = false;
      // 
      // m_btnBack
      // 
      this.m_btnBack.AvsRegistrationName = null;
      this.m_btnBack.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
      this.m_btnBack.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btnBack.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btnBack.Image = ((System.Drawing.Image)(resources.GetObject("m_btnBack.Image")));
      this.m_btnBack.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.m_btnBack.ImageMargins = new System.Drawing.Printing.Margins(0, 5, 0, 0);
      this.m_btnBack.Location = new System.Drawing.Point(497, 3);
      this.m_btnBack.Name = "m_btnBack";
      this.m_btnBack.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btnBack.SendKeyString = "";
      this.m_btnBack.Size = new System.Drawing.Size(94, 40);
      this.m_btnBack.TabIndex = 60;
      this.m_btnBack.Text = "Backspace";
      this.m_btnBack.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.m_btnBack.TextMargins = new System.Drawing.Printing.Margins(5, 0, 0, 0);
      this.m_btnBack.UseVisualStyleBackColor = false;
      // 
      // m_btnColon
      // 
      this.m_btnColon.AvsRegistrationName = null;
      this.m_btnColon.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btnColon.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btnColon.Location = new System.Drawing.Point(429, 88);
      this.m_btnColon.Name = "m_btnColon";
      this.m_btnColon.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btnColon.SendKeyString = "";
      this.m_btnColon.Size = new System.Drawing.Size(36, 40);
      this.m_btnColon.TabIndex = 61;
      this.m_btnColon.Text = ";";
      this.m_btnColon.UseVisualStyleBackColor = true;
      // 
      // m_btnApostrophe
      // 
      this.m_btnApostrophe.AvsRegistrationName = null;
      this.m_btnApostrophe.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btnApostrophe.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btnApostrophe.Location = new System.Drawing.Point(467, 88);
      this.m_btnApostrophe.Name = "m_btnApostrophe";
      this.m_btnApostrophe.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btnApostrophe.SendKeyString = "";
      this.m_btnApostrophe.Size = new System.Drawing.Size(36, 40);
      this.m_btnApostrophe.TabIndex = 62;
      this.m_btnApostrophe.Text = "\'";
      this.m_btnApostrophe.UseVisualStyleBackColor = true;
      // 
      // m_btnSlash
      // 
      this.m_btnSlash.AvsRegistrationName = null;
      this.m_btnSlash.Font = new System.Drawing.Font("RalsanexT50", 9F);
      this.m_btnSlash.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_btnSlash.Location = new System.Drawing.Point(441, 131);
      this.m_btnSlash.Name = "m_btnSlash";
      this.m_btnSlash.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
      this.m_btnSlash.SendKeyString = "";
      this.m_btnSlash.Size = new System.Drawing.Size(36, 40);
      this.m_btnSlash.TabIndex = 63;
      this.m_btnSlash.Text = "/";
      this.m_btnSlash.UseVisualStyleBackColor = true;
      // 
      // T50KeypadControl
      // 
      this.BackColor = System.Drawing.Color.Transparent;
      this.Controls.Add(this.m_btnSlash);
      this.Controls.Add(this.m_btnApostrophe);
      this.Controls.Add(this.m_btnBack);
      this.Controls.Add(this.m_btnDelete);
      this.Controls.Add(this.m_btnCtrlChar);
      this.Controls.Add(this.m_btnSpace);
      this.Controls.Add(this.m_btnEnter);
      this.Controls.Add(this.m_btnShiftR);
      this.Controls.Add(this.m_btnColon);
      this.Controls.Add(this.m_btnShiftL);
      this.Controls.Add(this.m_btnCaps);
      this.Controls.Add(this.m_btnBackSlash);
      this.Controls.Add(this.m_btnBracketR);
      this.Controls.Add(this.m_btnBracketL);
      this.Controls.Add(this.m_btnM);
      this.Controls.Add(this.m_btnN);
      this.Controls.Add(this.m_btnB);
      this.Controls.Add(this.m_btnV);
      this.Controls.Add(this.m_btnC);
      this.Controls.Add(this.m_btnX);
      this.Controls.Add(this.m_btnZ);
      this.Controls.Add(this.m_btnL);
      this.Controls.Add(this.m_btnK);
      this.Controls.Add(this.m_btnJ);
      this.Controls.Add(this.m_btnH);
      this.Controls.Add(this.m_btnG);
      this.Controls.Add(this.m_btnF);
      this.Controls.Add(this.m_btnD);
      this.Controls.Add(this.m_btnS);
      this.Controls.Add(this.m_btnA);
      this.Controls.Add(this.m_btnP);
      this.Controls.Add(this.m_btnO);
      this.Controls.Add(this.m_btnI);
      this.Controls.Add(this.m_btnU);
      this.Controls.Add(this.m_btnY);
      this.Controls.Add(this.m_btnT);
      this.Controls.Add(this.m_btnR);
      this.Controls.Add(this.m_btnE);
      this.Controls.Add(this.m_btnW);
      this.Controls.Add(this.m_btnQ);
      this.Controls.Add(this.m_btnTilde);
      this.Controls.Add(this.m_btnEqual);
      this.Controls.Add(this.m_btnMinus);
      this.Controls.Add(this.m_btnDot);
      this.Controls.Add(this.m_btnTab);
      this.Controls.Add(this.m_btnArrowRight);
      this.Controls.Add(this.m_btnArrowLeft);
      this.Controls.Add(this.m_btnComma);
      this.Controls.Add(this.m_btn0);
      this.Controls.Add(this.m_btn9);
      this.Controls.Add(this.m_btn8);
      this.Controls.Add(this.m_btn7);
      this.Controls.Add(this.m_btn6);
      this.Controls.Add(this.m_btn5);
      this.Controls.Add(this.m_btn4);
      this.Controls.Add(this.m_btn3);
      this.Controls.Add(this.m_btn2);
      this.Controls.Add(this.m_btn1);
      this.Name = "T50KeypadControl";
      this.Size = new System.Drawing.Size(594, 219);
      this.ResumeLayout(false);

    }

    #endregion

  }
}
