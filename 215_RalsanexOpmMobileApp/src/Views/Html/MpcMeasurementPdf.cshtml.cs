namespace Ralsanex.Opm.MobileApp.Views.Html
{
    using System;
    using System.CodeDom.Compiler;
    using Ralsanex.Opm.MobileApp.ViewModels.Measurements;
    using Ralsanex.Opm.MobileApp.Views.Converters;
    using Ralsanex.Common.Mobile.Views.Converters;
    using Ralsanex.Opm.Measurements;
    using DryIoc;
    using Ralsanex.Opm.MobileApp.Resources;

    [GeneratedCode("RazorTemplatePreprocessor", "2.6.0.0")]
    public class MpcMeasurementPdf : MpcMeasurementPdfBase
    {
        public MpcMeasurementModulePdf Model { get; set; }

#line 1 "Views/Html/MpcMeasurementPdf.cshtml"
 public override void Execute()
{

        WriteLiteral("\n");

        WriteLiteral("<html");


        WriteLiteral(" lang=\"en\"");


        WriteLiteral(">\n<head>\n    <meta");


        WriteLiteral(" charset=\"utf-8\"");


        WriteLiteral("/>\n    <title>");


                Write(AppResources.OpmReport);


        WriteLiteral("</title>\n    <link");


        WriteLiteral(" rel=\"stylesheet\"");


        WriteLiteral(" href=\"style.css\"");


        WriteLiteral("/>\n</head>\n<body>\n<!-- Report Title and Test Status -->\n<table");


        WriteLiteral(" width=\"100%\"");


        WriteLiteral(">\n    <tr");


        WriteLiteral(" style=\"vertical-align: middle\"");


        WriteLiteral(">\n        <td");


        WriteLiteral(" align=\"left\"");


        WriteLiteral(">\n            <h1>");


                        Write(AppResources.OpmReport);


        WriteLiteral("</h1>\n        </td>\n");


#line 30 "Views/Html/MpcMeasurementPdf.cshtml"
        
            var iconConverter = new VerdictToValueConverter()
            {
                PassValue = "ic_pass.svg",
                FailValue = "ic_fail.svg",
                OtherValue = "ic_no_status.svg"
            };
            var classConverter = new VerdictToValueConverter()
            {
                PassValue = "pass",
                FailValue = "fail",
                OtherValue = "none"
            };
            var resourceConverter = new VerdictToValueConverter()
            {
                PassValue = AppResources.Pass.ToUpper(),
                FailValue = AppResources.Fail.ToUpper(),
                OtherValue = AppResources.None.ToUpper()
            };
            var resourceConverterAllPASS = new VerdictToValueConverter()
            {
                PassValue = AppResources.Pass.ToUpper(),
                FailValue = AppResources.Fail.ToUpper(),
                OtherValue = AppResources.InactiveLabel.ToUpper()
            };


#line default
#line hidden
        WriteLiteral("\n        <td");


        WriteLiteral(" class=\"title_status\"");


        WriteLiteral("><img");


        WriteLiteral(" width=\"32pt\"");

        WriteAttribute("src", " src=\"", "\"", new System.Tuple<string, object, bool>[]
        {
            Tuple.Create<string, object, bool>("", iconConverter.Convert(this.Model.Measurement.Verdict), false)
        }
        );

        WriteLiteral(" /></td>\n        <td");

        WriteAttribute("class", " class=\"", "\"", new System.Tuple<string, object, bool>[]
        {
            Tuple.Create<string, object, bool>("", "title_status", true), Tuple.Create<string, object, bool>(" ", classConverter.Convert(this.Model.Measurement.Verdict), false)
        }
        );

        WriteLiteral(">");


                                                  Write(resourceConverter.Convert(this.Model.Measurement.Verdict));


        WriteLiteral("</td>\n    </tr>\n</table>\n");


#line 64 "Views/Html/MpcMeasurementPdf.cshtml"
  
     var micConverter = new DateTimeToFormattedStringConverter();

#line default
#line hidden
        WriteLiteral("\n<!-- Identification Section -->\n<p");


        WriteLiteral(" class=\"section_name\"");


        WriteLiteral(">");


                           Write(AppResources.LabelGeneralInformation);


        WriteLiteral("</p>\n\n<table");


        WriteLiteral(" class=\"ident_table\"");


        WriteLiteral(" width=\"100%\"");


        WriteLiteral(">\n    <tr");


        WriteLiteral(" class=\"ident_tr\"");


        WriteLiteral(">\n        <td");


        WriteLiteral(" class=\"ident_label\"");


        WriteLiteral(">");


                              Write(AppResources.TitleMeasurementName);


        WriteLiteral(":</td>\n        <td");


        WriteLiteral(" class=\"ident_value\"");


        WriteLiteral(" colspan=\"3\"");


        WriteLiteral(">");


                                                     Write(this.Model.Measurement.Name);


        WriteLiteral("</td>\n    </tr>\n    <tr");


        WriteLiteral(" class=\"ident_tr\"");


        WriteLiteral(">\n        <td");


        WriteLiteral(" class=\"ident_label\"");


        WriteLiteral(">");


                              Write(AppResources.JobIDLabel);


        WriteLiteral(":</td>\n        <td");


        WriteLiteral(" class=\"ident_value\"");


        WriteLiteral(">");


                                                 Write(this.Model.Measurement.Identification.Job);


        WriteLiteral("</td>\n        <td");


        WriteLiteral(" class=\"ident_label\"");


        WriteLiteral(">");


                              Write(AppResources.CustomerLabel);


        WriteLiteral(":</td>\n        <td");


        WriteLiteral(" class=\"ident_value\"");


        WriteLiteral(">");


                                                     Write(this.Model.Measurement.Identification.Customer);


        WriteLiteral("</td>\n    </tr>\n    <tr");


        WriteLiteral(" class=\"ident_tr\"");


        WriteLiteral(">\n        <td");


        WriteLiteral(" class=\"ident_label\"");


        WriteLiteral(">");


                              Write(AppResources.TitleTestDateAndTime);


        WriteLiteral(":</td>\n");


#line 116 "Views/Html/MpcMeasurementPdf.cshtml"
          
            var dateTimeString = micConverter.Convert(this.Model.Measurement.Timestamp.LocalDateTime, false);
        
            string DateTimeString = dateTimeString;

#line default
#line hidden
        WriteLiteral("\n        <td");


        WriteLiteral(" class=\"ident_value\"");


        WriteLiteral(">");


                                                  Write(DateTimeString);


        WriteLiteral("</td>\n        <td");


        WriteLiteral(" class=\"ident_label\"");


        WriteLiteral(">");


                              Write(AppResources.CompanyLabel);


        WriteLiteral(":</td>\n        <td");


        WriteLiteral(" class=\"ident_value\"");


        WriteLiteral(">");


                                                     Write(this.Model.Measurement.Identification.Company);


        WriteLiteral("</td>\n    </tr>\n    <tr");


        WriteLiteral(" class=\"ident_tr\"");


        WriteLiteral(">\n        <td");


        WriteLiteral(" class=\"ident_label\"");


        WriteLiteral(">");


                              Write(AppResources.OperatorLabel);


        WriteLiteral(":</td>\n        <td");


        WriteLiteral(" class=\"ident_value\"");


        WriteLiteral(">");


                                                 Write(this.Model.Measurement.Identification.Operator);


        WriteLiteral("</td>\n        <td");


        WriteLiteral(" class=\"ident_label\"");


        WriteLiteral(">");


                              Write(AppResources.FiberIDLabel);


        WriteLiteral(":</td>\n        <td");


        WriteLiteral(" class=\"ident_value\"");


        WriteLiteral(">");


                                                Write(this.Model.Measurement.Identification.Fiber);


        WriteLiteral("</td>\n    </tr>\n    <tr");


        WriteLiteral(" class=\"ident_tr\"");


        WriteLiteral(">\n        <td");


        WriteLiteral(" class=\"ident_label\"");


        WriteLiteral(">");


                              Write(AppResources.ConnectorIDLabel);


        WriteLiteral(":</td>\n        <td");


        WriteLiteral(" class=\"ident_value\"");


        WriteLiteral(">");


                                                   Write(this.Model.Measurement.Identification.Connector);


        WriteLiteral("</td>\n    </tr>\n    <tr");


        WriteLiteral(" class=\"ident_tr\"");


        WriteLiteral(">\n        <td");


        WriteLiteral(" class=\"ident_label\"");


        WriteLiteral(">");


                              Write(AppResources.LocationLabel);


        WriteLiteral(":</td>\n        <td");


        WriteLiteral(" class=\"ident_value\"");


        WriteLiteral(">");


                                                  Write(this.Model.Measurement.Identification.Location);


        WriteLiteral("</td>\n");



                if (this.Model.Measurement.Geolocation != null)
                {

        WriteLiteral("                <td");


        WriteLiteral(" class=\"ident_label\"");


        WriteLiteral(">");


                                  Write(AppResources.GeolocationLabel);


        WriteLiteral(":</td>\n");


        WriteLiteral("                <td");


        WriteLiteral(" class=\"ident_value\"");


        WriteLiteral(">");


#line 151 "Views/Html/MpcMeasurementPdf.cshtml"
                                                             
                        string geoloc = string.Format("{0:F6}, {1:F6}", this.Model.Measurement.Geolocation.Latitude, this.Model.Measurement.Geolocation.Longitude);

#line default
#line hidden

                                          Write(geoloc);


        WriteLiteral("</td>\n");


#line 154 "Views/Html/MpcMeasurementPdf.cshtml"
                }

#line default
#line hidden
        WriteLiteral("\n    </tr>\n");


#line 158 "Views/Html/MpcMeasurementPdf.cshtml"
     if (this.Model.Module.CalibrationDate.HasValue)
    {

#line default
#line hidden
        WriteLiteral("            <tr");


        WriteLiteral(" class=\"ident_tr\"");


        WriteLiteral(">\n                <td");


        WriteLiteral(" class=\"ident_label\"");


        WriteLiteral(">");


                                      Write(AppResources.CalibrationDate);


        WriteLiteral(":</td>\n                <td");


        WriteLiteral(" class=\"ident_value\"");


        WriteLiteral(">");


#line 162 "Views/Html/MpcMeasurementPdf.cshtml"
                                                          
                                    var dateTime = micConverter.Convert(this.Model.Module.CalibrationDate.Value.LocalDateTime, true);

#line default
#line hidden
                                    string ModuleCal = dateTime;

#line 164 "Views/Html/MpcMeasurementPdf.cshtml"
                                     Write(ModuleCal);


        WriteLiteral("</td>\n            </tr>\n");


#line 167 "Views/Html/MpcMeasurementPdf.cshtml"
    }

#line default
#line hidden
        WriteLiteral("\n    <tr");


        WriteLiteral(" class=\"ident_tr\"");


        WriteLiteral(">\n        <td");


        WriteLiteral(" class=\"ident_label\"");


        WriteLiteral(">");


                              Write(AppResources.CommentsLabel);


        WriteLiteral(":</td>\n        <td");


        WriteLiteral(" class=\"ident_comment\"");


        WriteLiteral(" colspan=\"3\"");


        WriteLiteral(">\n            <pre>");


                     Write(this.Model.Measurement.Identification.Comments);


        WriteLiteral("</pre>\n        </td>\n    </tr>\n</table>\n\n<!-- Unit section -->\n<p");


        WriteLiteral(" class=\"section_name\"");


        WriteLiteral(">");


                           Write(AppResources.LabelInstrument);


        WriteLiteral("</p>\n<table");


        WriteLiteral(" width=\"100%\"");


        WriteLiteral(">\n    <tr");


        WriteLiteral(" class=\"ident_tr\"");


        WriteLiteral(">\n        <td");


        WriteLiteral(" class=\"ident_label\"");


        WriteLiteral(">");


                              Write(AppResources.LabelModel);


        WriteLiteral(":</td>\n        <td");


        WriteLiteral(" class=\"ident_value\"");


        WriteLiteral(">");


                                                 Write(this.Model.Module.Model);


        WriteLiteral("</td>\n        <td");


        WriteLiteral(" class=\"ident_label\"");


        WriteLiteral(">");


                              Write(AppResources.LabelSerialNumber);


        WriteLiteral(":</td>\n        <td");


        WriteLiteral(" class=\"ident_value\"");


        WriteLiteral(">");


                                                 Write(this.Model.Module.Serial);


        WriteLiteral("</td>\n    </tr>\n</table>\n\n<!-- Results Section -->\n<p");


        WriteLiteral(" class=\"section_name\"");


        WriteLiteral(">");


                           Write(AppResources.Results);


        WriteLiteral("</p>\n<table");


        WriteLiteral(" style=\"margin-bottom: 6pt;\"");


        WriteLiteral(" width=\"100%\"");


        WriteLiteral(">\n    <tr");


        WriteLiteral(" class=\"ident_tr\"");


        WriteLiteral(">\n        <td");


        WriteLiteral(" class=\"ident_label_cfg\"");


        WriteLiteral(">");


                              Write(AppResources.TestConfiguration);


        WriteLiteral(":</td>\n        <td");


        WriteLiteral(" class=\"ident_value_cfg\"");


        WriteLiteral(">");


                                                       Write(this.Model.Measurement.TestConfig.Name);


        WriteLiteral("</td>\n    </tr>\n</table>\n<table");


        WriteLiteral(" class=\"result_table\"");


        WriteLiteral(" width=\"100%\"");


        WriteLiteral(">\n    <tr>\n");


#line 247 "Views/Html/MpcMeasurementPdf.cshtml"
         if (this.Model.Measurement.TestConfig.IsDuplex)
        {

#line default
#line hidden
        WriteLiteral("                <th");


        WriteLiteral(" width=\"*\"");


        WriteLiteral(" class=\"result_header\"");


        WriteLiteral(" rowspan=\"2\"");


        WriteLiteral(">");


                                                  Write(AppResources.Direction);


        WriteLiteral("</th>\n");


#line 249 "Views/Html/MpcMeasurementPdf.cshtml"
        }

#line default
#line hidden

#line 250 "Views/Html/MpcMeasurementPdf.cshtml"
        
            if (this.Model.Measurement.MeasurementType == MeasurementType.Cidm)
            {

#line default
#line hidden
        WriteLiteral("                <th");


        WriteLiteral(" width=\"20%\"");


        WriteLiteral(" class=\"result_header\"");


        WriteLiteral(" rowspan=\"2\"");


        WriteLiteral(">");


                                                    Write(AppResources.Wavelength);


        WriteLiteral("</th>\n");


        WriteLiteral("                <th");


        WriteLiteral(" width=\"12%\"");


        WriteLiteral(" class=\"result_header\"");


        WriteLiteral(" rowspan=\"2\"");


        WriteLiteral(">");


                                                   Write(AppResources.Loss);


        WriteLiteral("</th>\n");


        WriteLiteral("                <th");


        WriteLiteral(" width=\"12%\"");


        WriteLiteral(" class=\"result_header\"");


        WriteLiteral(" rowspan=\"2\"");


        WriteLiteral(">");


                                                   Write(AppResources.ReferenceAbbreviation);


        WriteLiteral("</th>\n");


        WriteLiteral("                <th");


        WriteLiteral(" width=\"20%\"");


        WriteLiteral(" class=\"result_header\"");


        WriteLiteral(" colspan=\"2\"");


        WriteLiteral(">");


                                                   Write(AppResources.Thresholds);


        WriteLiteral("</th>\n");


#line 257 "Views/Html/MpcMeasurementPdf.cshtml"
            }
            else
            {

#line default
#line hidden
        WriteLiteral("                <th");


        WriteLiteral(" width=\"25%\"");


        WriteLiteral(" class=\"result_header\"");


        WriteLiteral(" rowspan=\"2\"");


        WriteLiteral(">");


                                                   Write(AppResources.Wavelength);


        WriteLiteral("</th>\n");


        WriteLiteral("                <th");


        WriteLiteral(" width=\"15%\"");


        WriteLiteral(" class=\"result_header\"");


        WriteLiteral(" rowspan=\"2\"");


        WriteLiteral(">");


                                                   Write(AppResources.Power);


        WriteLiteral("</th>\n");


        WriteLiteral("                <th");


        WriteLiteral(" width=\"25%\"");


        WriteLiteral(" class=\"result_header\"");


        WriteLiteral(" colspan=\"2\"");


        WriteLiteral(">");


                                                   Write(AppResources.Thresholds);


        WriteLiteral("</th>\n");


#line 265 "Views/Html/MpcMeasurementPdf.cshtml"
            }
        
        

#line default
#line hidden
        WriteLiteral("\n\n        <th");


        WriteLiteral(" width=\"13%\"");


        WriteLiteral(" class=\"result_header\"");


        WriteLiteral(" rowspan=\"2\"");


        WriteLiteral(">");


                                               Write(AppResources.Status);


        WriteLiteral("</th>\n    </tr>\n    <tr>\n        <th");


        WriteLiteral(" class=\"result_header_small\"");


        WriteLiteral(">");


                                                     Write(AppResources.Minimum);


        WriteLiteral("</th>\n        <th");


        WriteLiteral(" class=\"result_header_small\"");


        WriteLiteral(">");


                                                     Write(AppResources.Maximum);


        WriteLiteral("</th>\n    </tr>\n\n");


#line 275 "Views/Html/MpcMeasurementPdf.cshtml"
    

        foreach (var channelResult in this.Model.ChannelResults)
        {
            var resultLineCssClass = channelResult.ShowAsActive ? "result_profile" : "result_profile_inactive";
            var resultMinCssClass = channelResult.ShowAsActive ? "result_left_aligned" : "result_left_aligned_inactive";
            var resultMaxCssClass = channelResult.ShowAsActive ? "result_right_aligned" : "result_right_aligned_inactive";
            var resultPowerCssClass = channelResult.ShowAsActive ? "result_power" : "result_power_inactive";
            var resultStatusCssClass = "result_status_inactive";
            var imageClass = !channelResult.ShowAsActive ? "result_inactive_image" : "";
            var statusImagePath = iconConverter.Convert(channelResult.Status);
            var verdictText = resourceConverterAllPASS.Convert(channelResult.Status);
            var minimumValueString = channelResult.MinimumValue.HasValue ? $"{channelResult.MinimumValue:F2} {channelResult.ReferenceUnit}" : string.Empty;
            var maximumValueString = channelResult.MaximumValue.HasValue ? $"{channelResult.MaximumValue:F2} {channelResult.ReferenceUnit}" : string.Empty;
            if (channelResult.ShowAsActive && channelResult.Status == Verdict.Pass)
                resultStatusCssClass = "result_status_pass";
            else if (channelResult.ShowAsActive && channelResult.Status == Verdict.Fail)
                resultStatusCssClass = "result_status_fail";
        

#line default
#line hidden
        WriteLiteral("            <tr>\n\n");


#line 296 "Views/Html/MpcMeasurementPdf.cshtml"
                 if (this.Model.Measurement.TestConfig.IsDuplex)
                {

#line default
#line hidden
        WriteLiteral("                        <td");

        WriteAttribute("class", " class=\"", "\"", new System.Tuple<string, object, bool>[]
        {
            Tuple.Create<string, object, bool>("", resultLineCssClass, false)
        }
        );

        WriteLiteral(">");


#line 298 "Views/Html/MpcMeasurementPdf.cshtml"
                                                            Write(channelResult.Name);


        WriteLiteral("</td>\n");


#line 299 "Views/Html/MpcMeasurementPdf.cshtml"
                }

#line default
#line hidden
        WriteLiteral("\n\n                <td");

        WriteAttribute("class", " class=\"", "\"", new System.Tuple<string, object, bool>[]
        {
            Tuple.Create<string, object, bool>("", resultMinCssClass, false)
        }
        );

        WriteLiteral(">");


#line 302 "Views/Html/MpcMeasurementPdf.cshtml"
                                                        Write(channelResult.Wavelength);


        WriteLiteral(" nm</td>\n                <td");

        WriteAttribute("class", " class=\"", "\"", new System.Tuple<string, object, bool>[]
        {
            Tuple.Create<string, object, bool>("", resultPowerCssClass, false)
        }
        );

        WriteLiteral(">");


#line 303 "Views/Html/MpcMeasurementPdf.cshtml"
                                                         Write(channelResult.LabelValueAndUnit);


        WriteLiteral("</td>\n\n");


#line 305 "Views/Html/MpcMeasurementPdf.cshtml"
                 if (this.Model.Measurement.MeasurementType == MeasurementType.Cidm)
                {

#line default
#line hidden
        WriteLiteral("                        <td");

        WriteAttribute("class", " class=\"", "\"", new System.Tuple<string, object, bool>[]
        {
            Tuple.Create<string, object, bool>("", resultMaxCssClass, false)
        }
        );

        WriteLiteral(">");


#line 307 "Views/Html/MpcMeasurementPdf.cshtml"
                                                            Write(channelResult.LabelReferenceValue);


        WriteLiteral(" ");


#line 307 "Views/Html/MpcMeasurementPdf.cshtml"
                                                                                            Write(channelResult.ReferenceUnit);


        WriteLiteral("</td>\n");


#line 308 "Views/Html/MpcMeasurementPdf.cshtml"
                }

#line default
#line hidden
        WriteLiteral("\n\n                <td");

        WriteAttribute("class", " class=\"", "\"", new System.Tuple<string, object, bool>[]
        {
            Tuple.Create<string, object, bool>("", resultMaxCssClass, false)
        }
        );

        WriteLiteral(">");


#line 310 "Views/Html/MpcMeasurementPdf.cshtml"
                                                        Write(minimumValueString);


        WriteLiteral("</td>\n                <td");

        WriteAttribute("class", " class=\"", "\"", new System.Tuple<string, object, bool>[]
        {
            Tuple.Create<string, object, bool>("", resultMaxCssClass, false)
        }
        );

        WriteLiteral(">");


#line 311 "Views/Html/MpcMeasurementPdf.cshtml"
                                                        Write(maximumValueString);


        WriteLiteral("</td>\n                <td");

        WriteAttribute("class", " class=\"", "\"", new System.Tuple<string, object, bool>[]
        {
            Tuple.Create<string, object, bool>("", resultStatusCssClass, false)
        }
        );

        WriteLiteral("><img");

        WriteAttribute("class", " class=\"", "\"", new System.Tuple<string, object, bool>[]
        {
            Tuple.Create<string, object, bool>("", imageClass, false)
        }
        );

        WriteAttribute("src", " src=\"", "\"", new System.Tuple<string, object, bool>[]
        {
            Tuple.Create<string, object, bool>("", statusImagePath, false)
        }
        );

        WriteLiteral(" width=\"12pt\"");


        WriteLiteral("/>&nbsp;");


#line 312 "Views/Html/MpcMeasurementPdf.cshtml"
                                                                                  Write(verdictText);


        WriteLiteral("</td>\n            </tr>\n");


#line 314 "Views/Html/MpcMeasurementPdf.cshtml"
        }

#line default
#line hidden
        WriteLiteral("\n</table>\n\n<div");


        WriteLiteral(" width=\"100%\"");


        WriteLiteral(" class=\"page_footer\"");


        WriteLiteral(">\n    <table");


        WriteLiteral(" width=\"100%\"");


        WriteLiteral(">\n        <tr>\n            <td");


        WriteLiteral(" width=\"100pt\"");


        WriteLiteral(">\n                <img");


        WriteLiteral(" src=\"logo_dorlerex.svg\"");


        WriteLiteral(" height=\"20pt\"");


        WriteLiteral(" alt=\"DORLEREX\"");


        WriteLiteral(">\n            </td>\n            <td");


        WriteLiteral(" width=\"1\"");


        WriteLiteral(" style=\"text-align: right; white-space: nowrap;\"");


        WriteLiteral(">");


                                                     Write(AppResources.Signature);


        WriteLiteral(":</td>\n            <td");


        WriteLiteral(" width=\"*\"");


        WriteLiteral(" class=\"signature_cell\"");


        WriteLiteral(">&nbsp;</td>\n");


#line 339 "Views/Html/MpcMeasurementPdf.cshtml"
       
            var dateString = micConverter.Convert(DateTime.Now, true);
        
            string date = dateString;

#line default
#line hidden
        WriteLiteral("                <td");


        WriteLiteral(" width=\"1\"");


        WriteLiteral(" style=\"text-align: right; white-space: nowrap;\"");


        WriteLiteral(">");


                                                                                 Write(AppResources.Date);


        WriteLiteral(": ");


                                                                                                     Write(date);


        WriteLiteral("</td>\n");


        WriteLiteral("\n        </tr>\n    </table>\n</div>\n</body>\n</html>");


    }
}
}
