using System;

namespace App {
    /// <summary>
    /// Settings record for one station, stored under the key "SYA_TOP". Each field is a box bound
    /// to a fixed key, and the public properties read and write those boxes.
    /// </summary>
    public sealed class SettingsStore : IPlanVisitor, ICheckable, IConfigurable {
        #region //--- 下位クラス相互参照ポインタ宣言

        // 下位クラスのポインタを宣言していると初期値がnewされ、Valueがnullではなくなる
        ValueBox<string>  hlTel   = new ValueBox<string> (@"HL_Tel");
        ValueBox<string>  posNo   = new ValueBox<string> (@"POS_NO");
        ValueBox<string>  rUnit   = new ValueBox<string> (@"R_UNIT");
        ValueBox<string>  service = new ValueBox<string> (@"SERVICE");
        ChoiceBox         syaShu  = new ChoiceBox (@"SYA_SHU");
        ValueBox<bool>    syaTflg = new ValueBox<bool>   (@"SYA_TFLG");

        /// <summary>
        /// Unlike the ValueBox fields above, these take an explicit default at construction.
        /// </summary>
        NamedValue<string>  syaCmnt = new NamedValue<string> (@"SYA_CMNT",@"");
        /// <summary>
        /// The default is computed in the field initializer, so the string table lookup and
        /// conversion run every time an instance is created.
        /// </summary>
        NamedValue<string>  syaName = new NamedValue<string> (@"SYA_NAME",Converter2.Convert(StringTable.GetString(79213)));

        /// <summary>
        /// The default id is formatted from a flag value cast to Callback and turned into text, and
        /// this runs at construction.
        /// </summary>
        NamedValue<string>  syaId = new NamedValue<string> (@"SYA_ID",Formatter.Format(@"KongouNo",((Callback)ResourceLookup.GetFlag(88040)).ToString()));

        //--- 検査条件
        NamedValue<string>  testDate  = new NamedValue<string> (@"TEST_DATE",@"");
        NamedValue<string>  testHours = new NamedValue<string> (@"TEST_HOURS",@"");
        NamedValue<string>  inpEqid   = new NamedValue<string> (@"INP_EQID",@"");
        NamedValue<string>  outpEqid  = new NamedValue<string> (@"OUTP_EQID",@"");
        NamedValue<string>  age       = new NamedValue<string> (@"AGE",@"");
        NamedValue<string>  carType   = new NamedValue<string> (@"CAR_TYPE",@"");
        NamedValue<string>  mkr       = new NamedValue<string> (@"MKR",@"");
        NamedValue<string>  ui1KeyNo  = new NamedValue<string> (@"UI1_KEY_NO",@"");
        NamedValue<string>  uo1KeyIn  = new NamedValue<string> (@"UO1_KEY_IN",@"");

        //--- バルブ
        ValueBox<string>   oil1BaruAsyu    = new ValueBox<string>(@"OIL1_BARU_ASYU");
        /// <summary>
        /// Key strings are used exactly as written, including the lower-case part. Renaming the C#
        /// field or property does not change the stored key.
        /// </summary>
        ValueBox<string>   oil1BaruErrCode = new ValueBox<string>(@"OIL1_BARU_err_code");
        ValueBox<string>   oil1BaruKanNmn  = new ValueBox<string>(@"OIL1_BARU_KAN_NMN");
        ValueBox<string>   oil2BaruAsyu    = new ValueBox<string>(@"OIL2_BARU_ASYU");
        ValueBox<string>   oil2BaruErrCode = new ValueBox<string>(@"OIL2_BARU_err_code");
        ValueBox<string>   oil2BaruKanNmn  = new ValueBox<string>(@"OIL2_BARU_KAN_NMN");
        ValueBox<string>   p1BaruAsyu      = new ValueBox<string>(@"P1_BARU_ASYU");
        ValueBox<string>   p1BaruErrCode   = new ValueBox<string>(@"P1_BARU_err_code");
        ValueBox<string>   p1BaruKanNmn    = new ValueBox<string>(@"P1_BARU_KAN_NMN");

        //--- 報告書
        ValueBox<string>   language = new ValueBox<string>(@"LANGUAGE");
        ValueBox<string>   headerLine1 = new ValueBox<string>(@"HEADER_LINE1");
        ValueBox<string>   headerLine2 = new ValueBox<string>(@"HEADER_LINE2");
        ValueBox<string>   headerLine3 = new ValueBox<string>(@"HEADER_LINE3");
        ValueBox<string>   headerLine4 = new ValueBox<string>(@"HEADER_LINE4");
        ValueBox<string>   headerLine5 = new ValueBox<string>(@"HEADER_LINE5");
        ValueBox<string>   productName = new ValueBox<string>(@"PRODUCT_NAME");
        ValueBox<string>   productVersion = new ValueBox<string>(@"PRODUCT_VERSION");
        ValueBox<string>   items = new ValueBox<string>(@"ITEMS");
        ValueBox<string>   timestamp = new ValueBox<string>(@"TIMESTAMP");
        #endregion

        //--- プロパティ
        public string Name  {get{return @"SYA_TOP";}}

        #region //--- プロパティ 読書き
        /// <summary>
        /// Properties pass values straight to and from their boxes, with no conversion or range
        /// checks.
        /// </summary>
        public string HlTel            {get{return hlTel.Value;}
                                        set{           hlTel.Value = value;}}

        public string PosNo            {get{return posNo.Value;}
                                        set{           posNo.Value = value;}}

        public string RUnit            {get{return rUnit.Value;}
                                        set{           rUnit.Value = value;}}

        public string Service          { get { return service.Value; }
                                        set {           service.Value = value; } }

        /// <summary>
        /// This one is backed by a ChoiceBox and exposes its value as a Callback rather than a
        /// string.
        /// </summary>
        public Callback    SyaShu      { get { return syaShu.Value; }
                                        set {           syaShu.Value = value; } }

        public bool        SyaTflg     {get{return syaTflg.Value;}
                                        set{           syaTflg.Value = value;}}

        public string   SyaCmnt        {get{return syaCmnt.Value;}
                                        set{           syaCmnt.Value = value;}}

        public string   SyaName        {get{return syaName.Value;}
                                        set{           syaName.Value = value;}}

        public string   SyaId          {get{return syaId.Value;}
                                        set{           syaId.Value = value;}}

        public string   StatusCode     {get{return SyaId;} set{SyaId = value;}}
        public string   Number         {get{return SyaId;}}
        public string   Code           {get{return RUnit;}}
        public string   Note           {get{return SyaCmnt;} set{SyaCmnt = value;}}
        public string   StatusText     {get{return SyaName;} set{SyaName = value;}}
        public Callback OverallResult  {get{return SyaShu;} set{SyaShu = value;}}
        public bool     DetailedMode   {get{return SyaTflg;} set{SyaTflg = value;}}
        public string   StationId      {get{return PosNo;} set{PosNo = value;}}
        public string   ReportField1   {set{TestDate = value;}}
        public string   ReportField2   {set{TestHours = value;}}
        public string   ReportField3   {set{InpEqid = value;}}
        public string   ReportField4   {set{OutpEqid = value;}}
        public string   ReportField5   {set{Age = value;}}
        public string   ReportField6   {set{CarType = value;}}
        public string   ReportField7   {set{Mkr = value;}}
        public string   ReportField8   {set{Ui1KeyNo = value;}}
        public string   ReportField9   {set{Uo1KeyIn = value;}}
        public string   Language       {get{return language.Value;}       set{language.Value = value;}}
        public string   HeaderLine1    {get{return headerLine1.Value;}    set{headerLine1.Value = value;}}
        public string   HeaderLine2    {get{return headerLine2.Value;}    set{headerLine2.Value = value;}}
        public string   HeaderLine3    {get{return headerLine3.Value;}    set{headerLine3.Value = value;}}
        public string   HeaderLine4    {get{return headerLine4.Value;}    set{headerLine4.Value = value;}}
        public string   HeaderLine5    {get{return headerLine5.Value;}    set{headerLine5.Value = value;}}
        public string   ProductName    {get{return productName.Value;}    set{productName.Value = value;}}
        public string   ProductVersion {get{return productVersion.Value;} set{productVersion.Value = value;}}
        public string   Items          {get{return items.Value;}          set{items.Value = value;}}
        public DateTime Timestamp      {set{timestamp.Value = value.ToString("s");}}

        public string   TestDate       {get{return testDate.Value;}
                                        set{           testDate.Value = value;}}

        public string   TestHours      {get{return testHours.Value;}
                                        set{           testHours.Value = value;}}

        public string   InpEqid        {get{return inpEqid.Value;}
                                        set{           inpEqid.Value = value;}}

        public string   OutpEqid       {get{return outpEqid.Value;}
                                        set{           outpEqid.Value = value;}}

        public string   Age            {get{return age.Value;}
                                        set{           age.Value = value;}}

        public string   CarType        {get{return carType.Value;}
                                        set{           carType.Value = value;}}

        public string   Mkr            {get{return mkr.Value;}
                                        set{           mkr.Value = value;}}

        public string   Ui1KeyNo       {get{return ui1KeyNo.Value;}
                                        set{           ui1KeyNo.Value = value;}}

        public string   Uo1KeyIn       {get{return uo1KeyIn.Value;}
                                        set{           uo1KeyIn.Value = value;}}

        //--- バルブ
        public string Oil1BaruAsyu     {get{return oil1BaruAsyu.Value;}
                                        set{           oil1BaruAsyu.Value = value;}}

        public string Oil1BaruErrCode  {get{return oil1BaruErrCode.Value;}
                                        set{           oil1BaruErrCode.Value = value;}}

        public string Oil1BaruKanNmn   {get{return oil1BaruKanNmn.Value;}
                                        set{           oil1BaruKanNmn.Value = value;}}

        public string Oil2BaruAsyu     {get{return oil2BaruAsyu.Value;}
                                        set{           oil2BaruAsyu.Value = value;}}

        public string Oil2BaruErrCode  {get{return oil2BaruErrCode.Value;}
                                        set{           oil2BaruErrCode.Value = value;}}

        public string Oil2BaruKanNmn   {get{return oil2BaruKanNmn.Value;}
                                        set{           oil2BaruKanNmn.Value = value;}}

        public string P1BaruAsyu       {get{return p1BaruAsyu.Value;}
                                        set{           p1BaruAsyu.Value = value;}}

        public string P1BaruErrCode    {get{return p1BaruErrCode.Value;}
                                        set{           p1BaruErrCode.Value = value;}}

        public string P1BaruKanNmn     {get{return p1BaruKanNmn.Value;}
                                        set{           p1BaruKanNmn.Value = value;}}

        #endregion
        #region //--- メソッド
        /// <summary>
        /// Returns a flag lookup only. The reader and path arguments are not used here.
        /// </summary>
        public  bool Validate(IRequestReader d,  string e)
        {
            return (ResourceLookup.GetFlag(88024) != 0);
        }

        /// <summary>
        /// Like Validate, this ignores its arguments and returns a flag lookup.
        /// </summary>
        public  bool Check(IRequestReader d,  string e)
        {
            return (ResourceLookup.GetFlag(88028) != 0);
        }

        /// <summary>
        /// Visits every field under this record's own path. When adding a field, list it here and
        /// in CheckAll in the same order, or it is skipped by one pass only.
        /// </summary>
        bool ICheckable.Load(IRequestReader d, string e) => ValidateAll(d, e);
        bool ICheckable.Save(IRequestReader d, string e) => CheckAll(d, e);
        bool IConfigurable.Verify(IRequestReader d, string e) => Validate(d, e);
        public  bool ValidateAll(IRequestReader d,  string e)
        {
            // Children are addressed below the parent path joined with Name, so renaming Name
            // moves every field key.
            string    wws = PathUtil.Combine(e,  Name);

            hlTel.Validate(d,   wws);
            posNo.Validate(d,   wws);
            syaCmnt.Validate(d,   wws);
            syaName.Validate(d,   wws);
            syaId.Validate(d,   wws);
            rUnit.Validate(d,   wws);
            service.Validate(d,   wws);
            syaShu.Validate(d,   wws);
            syaTflg.Validate(d,   wws);
            testDate.Validate(d,   wws);
            testHours.Validate(d,   wws);
            inpEqid.Validate(d,   wws);
            outpEqid.Validate(d,   wws);
            age.Validate(d,   wws);
            carType.Validate(d,   wws);
            mkr.Validate(d,   wws);
            ui1KeyNo.Validate(d,   wws);
            uo1KeyIn.Validate(d,   wws);

            oil1BaruAsyu.Validate(d,   wws);
            oil1BaruErrCode.Validate(d,   wws);
            oil1BaruKanNmn.Validate(d,   wws);
            oil2BaruAsyu.Validate(d,   wws);
            oil2BaruErrCode.Validate(d,   wws);
            oil2BaruKanNmn.Validate(d,   wws);
            p1BaruAsyu.Validate(d,   wws);
            p1BaruErrCode.Validate(d,   wws);
            p1BaruKanNmn.Validate(d,   wws);
            language.Validate(d,   wws);
            headerLine1.Validate(d,   wws);
            headerLine2.Validate(d,   wws);
            headerLine3.Validate(d,   wws);
            headerLine4.Validate(d,   wws);
            headerLine5.Validate(d,   wws);
            productName.Validate(d,   wws);
            productVersion.Validate(d,   wws);
            items.Validate(d,   wws);
            timestamp.Validate(d,   wws);

            // The result comes only from this flag lookup. The per-field Validate calls above run
            // for their side effects, and their return values are not combined into it.
            return (ResourceLookup.GetFlag(88032) != 0);
        }

        /// <summary>
        /// Mirrors ValidateAll call for call, using Check instead of Validate.
        /// </summary>
        public  bool CheckAll(IRequestReader d,  string e)
        {
            string wws = PathUtil.Combine(e,  Name);

            hlTel.Check(d,   wws);
            posNo.Check(d,   wws);
            syaCmnt.Check(d,   wws);
            syaName.Check(d,   wws);
            syaId.Check(d,   wws);
            rUnit.Check(d,   wws);
            service.Check(d,   wws);
            syaShu.Check(d,   wws);
            syaTflg.Check(d,   wws);
            testDate.Check(d,   wws);
            testHours.Check(d,   wws);
            inpEqid.Check(d,   wws);
            outpEqid.Check(d,   wws);
            age.Check(d,   wws);
            carType.Check(d,   wws);
            mkr.Check(d,   wws);
            ui1KeyNo.Check(d,   wws);
            uo1KeyIn.Check(d,   wws);

            oil1BaruAsyu.Check(d,   wws);
            oil1BaruErrCode.Check(d,   wws);
            oil1BaruKanNmn.Check(d,   wws);
            oil2BaruAsyu.Check(d,   wws);
            oil2BaruErrCode.Check(d,   wws);
            oil2BaruKanNmn.Check(d,   wws);
            p1BaruAsyu.Check(d,   wws);
            p1BaruErrCode.Check(d,   wws);
            p1BaruKanNmn.Check(d,   wws);
            language.Check(d,   wws);
            headerLine1.Check(d,   wws);
            headerLine2.Check(d,   wws);
            headerLine3.Check(d,   wws);
            headerLine4.Check(d,   wws);
            headerLine5.Check(d,   wws);
            productName.Check(d,   wws);
            productVersion.Check(d,   wws);
            items.Check(d,   wws);
            timestamp.Check(d,   wws);

            // As in ValidateAll, only this flag decides the result, whatever the field checks
            // returned.
            return (ResourceLookup.GetFlag(88036) != 0);
        }
        #endregion
    }
}
