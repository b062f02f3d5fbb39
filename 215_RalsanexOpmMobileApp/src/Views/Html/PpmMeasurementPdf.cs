namespace Ralsanex.Opm.MobileApp.Views.Html {
    using System;
    using System.Linq;
using Ralsanex.Opm.MobileApp.Views.Converters;
using Ralsanex.Opm.Measurements;
using Ralsanex.Opm.MobileApp.Resources;

using Ralsanex.Common.Mobile.Views.Converters;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorTemplatePreprocessor", "2.6.0.0")]
    public class PpmMeasurementPdf : PpmMeasurementPdfBase {
        
#line default
#line hidden
        
#line 111 "Views\Html\PpmMeasurementPdf.cshtml"
 
    public Ralsanex.Opm.MobileApp.ViewModels.Measurements.PpmMeasurementModulePdf Model { get; set; }

#line default
#line hidden
        
        public override void Execute() {
            WriteLiteral("\n");
            WriteLiteral("<html");
            WriteLiteral(" lang=\"en\"");
            WriteLiteral(">\n<head>\n    <meta");
            WriteLiteral(" charset=\"utf-8\"");
            WriteLiteral(" />\n    <title>");
            
            #line 117 "Views\Html\PpmMeasurementPdf.cshtml"
          Write(AppResources.PonPowerMeterReport);
#line default
#line hidden
            WriteLiteral("</title>\n    <link");
            WriteLiteral(" rel=\"stylesheet\"");
            WriteLiteral(" href=\"style.css\"");
            WriteLiteral(" />\n</head>\n\n<body>\n    <!-- Report Title and Test Status -->\n    <table");
            WriteLiteral(" width=\"100%\"");
            WriteLiteral(">\n        <tr");
            WriteLiteral(" style=\"vertical-align: middle\"");
            WriteLiteral(">\n            <td");
            WriteLiteral(" align=\"left\"");
            WriteLiteral(">\n                <h1>");
            
            #line 126 "Views\Html\PpmMeasurementPdf.cshtml"
               Write(AppResources.PonPowerMeterReport);
#line default
#line hidden
            WriteLiteral("</h1>\n            </td>\n");
            
            #line 128 "Views\Html\PpmMeasurementPdf.cshtml"
            VerdictToValueConverter statusImageConverter = new VerdictToValueConverter()
            {
                PassValue = "ic_pass.svg",
                FailValue = "ic_fail.svg",
                OtherValue = "ic_no_status.svg"
            };

            VerdictToValueConverter statusStyleConverter = new VerdictToValueConverter()
            {
                PassValue = "pass",
                FailValue = "fail",
                OtherValue = "none"
            };

#line default
#line hidden
            
            #line 141 "Views\Html\PpmMeasurementPdf.cshtml"
            VerdictToValueConverter statusTextConverter = new VerdictToValueConverter()
            {
                PassValue = AppResources.Pass.ToUpper(),
                FailValue = AppResources.Fail.ToUpper(),
                OtherValue = AppResources.None.ToUpper()
            };

            VerdictToValueConverter statusTextConverterForLayerResults = new VerdictToValueConverter()
            {
                PassValue = AppResources.Pass.ToUpper(),
                FailValue = AppResources.Fail.ToUpper(),
                OtherValue = AppResources.InactiveLabel.ToUpper()
            };


#line default
#line hidden
            WriteLiteral("\n            <td");
            WriteLiteral(" class=\"title_status\"");
            WriteLiteral("><img");
            WriteLiteral(" width=\"32pt\"");
            WriteAttribute("src", " src=\"", "\"", new System.Tuple<string, object, bool>[] {
            System.Tuple.Create<string, object, bool>("", 
#line 155 "Views\Html\PpmMeasurementPdf.cshtml"
                                           statusImageConverter.Convert(((Ralsanex.Opm.Measurements.TestResult)Model.Measurement.TestResult).Verdict)
#line default
#line hidden
            , false)});
            WriteLiteral(" /></td>\n            <td");
            WriteAttribute("class", " class=\"", "\"", new System.Tuple<string, object, bool>[] {
            System.Tuple.Create<string, object, bool>("", "title_status", true)
            , 
#line 156 "Views\Html\PpmMeasurementPdf.cshtml"
                                                      System.Tuple.Create<string, object, bool>(" ", 
#line default
#line hidden
            statusStyleConverter.Convert(((Ralsanex.Opm.Measurements.TestResult)Model.Measurement.TestResult).Verdict), false)});
            WriteLiteral(">");
            
            #line 156 "Views\Html\PpmMeasurementPdf.cshtml"
                                                                                                                                      Write(statusTextConverter.Convert(((Ralsanex.Opm.Measurements.TestResult)Model.Measurement.TestResult).Verdict));
#line default
#line hidden
            WriteLiteral("</td>\n        </tr>\n    </table>\n");
            
            #line 159 "Views\Html\PpmMeasurementPdf.cshtml"

            DateTimeToFormattedStringConverter dateTimeConverter = new DateTimeToFormattedStringConverter();

#line default
#line hidden
            WriteLiteral("\n    <!-- Identification Section -->\n    <p");
            WriteLiteral(" class=\"section_name\"");
            WriteLiteral(">");
            
            #line 162 "Views\Html\PpmMeasurementPdf.cshtml"
                                   Write(AppResources.LabelGeneralInformation);
#line default
#line hidden
            WriteLiteral("</p>\n    <table");
            WriteLiteral(" class=\"ident_table\"");
            WriteLiteral(" width=\"100%\"");
            WriteLiteral(">\n        <tr");
            WriteLiteral(" class=\"ident_tr\"");
            WriteLiteral(">\n            <td");
            WriteLiteral(" class=\"ident_label\"");
            WriteLiteral(">");
            
            #line 165 "Views\Html\PpmMeasurementPdf.cshtml"
                                                        Write(AppResources.TitleMeasurementName);
#line default
#line hidden
            WriteLiteral(":</td>\n            <td");
            WriteLiteral(" class=\"ident_value\"");
            WriteLiteral(" colspan=\"3\"");
            WriteLiteral(">");
            
            #line 166 "Views\Html\PpmMeasurementPdf.cshtml"
                                                              Write(Model.Measurement.Name);
#line default
#line hidden
            WriteLiteral("</td>\n        </tr>\n        <tr");
            WriteLiteral(" class=\"ident_tr\"");
            WriteLiteral(">\n            <td");
            WriteLiteral(" class=\"ident_label\"");
            WriteLiteral(">");
            
            #line 168 "Views\Html\PpmMeasurementPdf.cshtml"
                                                        Write(AppResources.JobIDLabel);
#line default
#line hidden
            WriteLiteral(":</td>\n            <td");
            WriteLiteral(" class=\"ident_value\"");
            WriteLiteral(">");
            
            #line 169 "Views\Html\PpmMeasurementPdf.cshtml"
                                                       Write(Model.Measurement.Identification.Job);
#line default
#line hidden
            WriteLiteral("</td>\n            <td");
            WriteLiteral(" class=\"ident_label\"");
            WriteLiteral(">");
            
            #line 170 "Views\Html\PpmMeasurementPdf.cshtml"
                                                        Write(AppResources.CustomerLabel);
#line default
#line hidden
            WriteLiteral(":</td>\n            <td");
            WriteLiteral(" class=\"ident_value\"");
            WriteLiteral(">");
            
            #line 171 "Views\Html\PpmMeasurementPdf.cshtml"
                                                       Write(Model.Measurement.Identification.Customer);
#line default
#line hidden
            WriteLiteral("</td>\n        </tr>\n        <tr");
            WriteLiteral(" class=\"ident_tr\"");
            WriteLiteral(">\n            <td");
            WriteLiteral(" class=\"ident_label\"");
            WriteLiteral(">");
            
            #line 173 "Views\Html\PpmMeasurementPdf.cshtml"
                                                        Write(AppResources.TitleTestDateAndTime);
#line default
#line hidden
            WriteLiteral(":</td>\n");
            WriteLiteral("\n            <td");
            WriteLiteral(" class=\"ident_value\"");
            WriteLiteral(">");
            
            #line 175 "Views\Html\PpmMeasurementPdf.cshtml"
                                                       Write(dateTimeConverter.Convert(Model.Measurement.Timestamp.LocalDateTime, false));
#line default
#line hidden
            WriteLiteral("</td>\n            <td");
            WriteLiteral(" class=\"ident_label\"");
            WriteLiteral(">");
            
            #line 176 "Views\Html\PpmMeasurementPdf.cshtml"
                                                        Write(AppResources.CompanyLabel);
#line default
#line hidden
            WriteLiteral(":</td>\n            <td");
            WriteLiteral(" class=\"ident_value\"");
            WriteLiteral(">");
            
            #line 177 "Views\Html\PpmMeasurementPdf.cshtml"
                                                       Write(Model.Measurement.Identification.Company);
#line default
#line hidden
            WriteLiteral("</td>\n        </tr>\n        <tr");
            WriteLiteral(" class=\"ident_tr\"");
            WriteLiteral(">\n            <td");
            WriteLiteral(" class=\"ident_label\"");
            WriteLiteral(">");
            
            #line 179 "Views\Html\PpmMeasurementPdf.cshtml"
                                                        Write(AppResources.OperatorLabel);
#line default
#line hidden
            WriteLiteral(":</td>\n            <td");
            WriteLiteral(" class=\"ident_value\"");
            WriteLiteral(">");
            
            #line 180 "Views\Html\PpmMeasurementPdf.cshtml"
                                                       Write(Model.Measurement.Identification.Operator);
#line default
#line hidden
            WriteLiteral("</td>\n            <td");
            WriteLiteral(" class=\"ident_label\"");
            WriteLiteral(">");
            
            #line 181 "Views\Html\PpmMeasurementPdf.cshtml"
                                                        Write(AppResources.FiberIDLabel);
#line default
#line hidden
            WriteLiteral(":</td>\n            <td");
            WriteLiteral(" class=\"ident_value\"");
            WriteLiteral(">");
            
            #line 182 "Views\Html\PpmMeasurementPdf.cshtml"
                                                       Write(Model.Measurement.Identification.Fiber);
#line default
#line hidden
            WriteLiteral("</td>\n        </tr>\n        <tr");
            WriteLiteral(" class=\"ident_tr\"");
            WriteLiteral(">\n            <td");
            WriteLiteral(" class=\"ident_label\"");
            WriteLiteral(">");
            
            #line 184 "Views\Html\PpmMeasurementPdf.cshtml"
                                                        Write(AppResources.ConnectorIDLabel);
#line default
#line hidden
            WriteLiteral(":</td>\n            <td");
            WriteLiteral(" class=\"ident_value\"");
            WriteLiteral(">");
            
            #line 185 "Views\Html\PpmMeasurementPdf.cshtml"
                                                       Write(Model.Measurement.Identification.Connector);
#line default
#line hidden
            WriteLiteral("</td>\n        </tr>\n        <tr");
            WriteLiteral(" class=\"ident_tr\"");
            WriteLiteral(">\n            <td");
            WriteLiteral(" class=\"ident_label\"");
            WriteLiteral(">");
            
            #line 187 "Views\Html\PpmMeasurementPdf.cshtml"
                                                        Write(AppResources.LocationLabel);
#line default
#line hidden
            WriteLiteral(":</td>\n            <td");
            WriteLiteral(" class=\"ident_value\"");
            WriteLiteral(">");
            
            #line 188 "Views\Html\PpmMeasurementPdf.cshtml"
                                                       Write(Model.Measurement.Identification.Location);
#line default
#line hidden
            WriteLiteral("</td>\n");
            
            #line 189 "Views\Html\PpmMeasurementPdf.cshtml"
             if (Model.Measurement.Geolocation != null)
            {


#line default
#line hidden
            WriteLiteral("            <td");
            WriteLiteral(" class=\"ident_label\"");
            WriteLiteral(">");
            
            #line 192 "Views\Html\PpmMeasurementPdf.cshtml"
                                                            Write(AppResources.GeolocationLabel);
#line default
#line hidden
            WriteLiteral(":</td>\n");


            WriteLiteral("            <td");
            WriteLiteral(" class=\"ident_value\"");
            WriteLiteral(">");
            
            #line 195 "Views\Html\PpmMeasurementPdf.cshtml"
                                                           Write(string.Format("{0:F6}, {1:F6}", Model.Measurement.Geolocation.Latitude, Model.Measurement.Geolocation.Longitude));
#line default
#line hidden
            WriteLiteral("</td>\n");


#line 196 "Views\Html\PpmMeasurementPdf.cshtml"

            }

#line default
#line hidden
            WriteLiteral("\n        </tr>\n");
            
            #line 199 "Views\Html\PpmMeasurementPdf.cshtml"
 if (Model.Module.CalibrationDate.HasValue)
{
    string CalibrationDatefields = dateTimeConverter.Convert(Model.Module.CalibrationDate.Value.LocalDateTime, true);    
    
#line default
#line hidden
            WriteLiteral("        <tr");
            WriteLiteral(" class=\"ident_tr\"");
            WriteLiteral(">\n            <td");
            WriteLiteral(" class=\"ident_label\"");
            WriteLiteral(">");
            
            #line 203 "Views\Html\PpmMeasurementPdf.cshtml"
                                                        Write(AppResources.CalibrationDate);
#line default
#line hidden
            WriteLiteral(":</td>\n            <td");
            WriteLiteral(" class=\"ident_value\"");
            WriteLiteral(">");
            
            #line 204 "Views\Html\PpmMeasurementPdf.cshtml"
                                                       Write(CalibrationDatefields);
#line default
#line hidden
            WriteLiteral("</td>\n        </tr>\n");
            
            #line 206 "Views\Html\PpmMeasurementPdf.cshtml"
}

#line default
#line hidden
            WriteLiteral("\n        <tr");
            WriteLiteral(" class=\"ident_tr\"");
            WriteLiteral(">\n            <td");
            WriteLiteral(" class=\"ident_label\"");
            WriteLiteral(">");
            
            #line 209 "Views\Html\PpmMeasurementPdf.cshtml"
                                                        Write(AppResources.CommentsLabel);
#line default
#line hidden
            WriteLiteral(":</td>\n            <td");
            WriteLiteral(" class=\"ident_comment\"");
            WriteLiteral(" colspan=\"3\"");
            WriteLiteral(">\n                <pre>");
            
            #line 211 "Views\Html\PpmMeasurementPdf.cshtml"
                                  Write(Model.Measurement.Identification.Comments);
#line default
#line hidden
            WriteLiteral("</pre>\n            </td>\n        </tr>\n    </table>\n    <!-- Unit section -->\n    <p");
            WriteLiteral(" class=\"section_name\"");
            WriteLiteral(">");
            
            #line 216 "Views\Html\PpmMeasurementPdf.cshtml"
                                   Write(AppResources.LabelInstrument);
#line default
#line hidden
            WriteLiteral("</p>\n    <table");
            WriteLiteral(" width=\"100%\"");
            WriteLiteral(">\n        <tr");
            WriteLiteral(" class=\"ident_tr\"");
            WriteLiteral(">\n            <td");
            WriteLiteral(" class=\"ident_label\"");
            WriteLiteral(">");
            
            #line 218 "Views\Html\PpmMeasurementPdf.cshtml"
                                                        Write(AppResources.LabelModel);
#line default
#line hidden
            WriteLiteral(":</td>\n            <td");
            WriteLiteral(" class=\"ident_value\"");
            WriteLiteral(">");
            
            #line 219 "Views\Html\PpmMeasurementPdf.cshtml"
                                                       Write(Model.Module.Model);
#line default
#line hidden
            WriteLiteral("</td>\n            <td");
            WriteLiteral(" class=\"ident_label\"");
            WriteLiteral(">");
            
            #line 220 "Views\Html\PpmMeasurementPdf.cshtml"
                                                        Write(AppResources.LabelSerialNumber);
#line default
#line hidden
            WriteLiteral(":</td>\n            <td");
            WriteLiteral(" class=\"ident_value\"");
            WriteLiteral(">");
            
            #line 221 "Views\Html\PpmMeasurementPdf.cshtml"
                                                       Write(Model.Module.Serial);
#line default
#line hidden
            WriteLiteral("</td>\n        </tr>\n    </table>\n    <!-- Results Section -->\n    <p");
            WriteLiteral(" class=\"section_name\"");
            WriteLiteral(">");
            
            #line 225 "Views\Html\PpmMeasurementPdf.cshtml"
                                   Write(AppResources.Results);
#line default
#line hidden
            WriteLiteral("</p>\n    <table");
            WriteLiteral(" style=\"margin-bottom: 6pt;\"");
            WriteLiteral(" width=\"100%\"");
            WriteLiteral(">\n        <tr");
            WriteLiteral(" class=\"ident_tr\"");
            WriteLiteral(">\n            <td");
            WriteLiteral(" class=\"ident_label_cfg\"");
            WriteLiteral(">");
            
            #line 227 "Views\Html\PpmMeasurementPdf.cshtml"
                                                            Write(AppResources.TestConfiguration);
#line default
#line hidden
            WriteLiteral(":</td>\n            <td");
            WriteLiteral(" class=\"ident_value_cfg\"");
            WriteLiteral(">");
            
            #line 228 "Views\Html\PpmMeasurementPdf.cshtml"
                                                           Write(Model.Measurement.TestConfig.Name);
#line default
#line hidden
            WriteLiteral("</td>\n        </tr>\n    </table>\n    <table");
            WriteLiteral(" class=\"result_table\"");
            WriteLiteral(" width=\"100%\"");
            WriteLiteral(">\n        <tr>\n            <th");
            WriteLiteral(" width=\"*\"");
            WriteLiteral(" class=\"result_header\"");
            WriteLiteral(" rowspan=\"2\"");
            WriteLiteral(" colspan=\"2\"");
            WriteLiteral(">");
            
            #line 232 "Views\Html\PpmMeasurementPdf.cshtml"
                                                        Write(AppResources.ServiceAndState);
#line default
#line hidden
            WriteLiteral("</th>\n");
            
            #line 233 "Views\Html\PpmMeasurementPdf.cshtml"
             if (Model.Measurement.MeasurementType == Ralsanex.Opm.Measurements.MeasurementType.Loss)
            {
                // Header row for reference:
                

#line default
#line hidden
            WriteLiteral("            <th");
            WriteLiteral(" width=\"20%\"");
            WriteLiteral(" class=\"result_header\"");
            WriteLiteral(" rowspan=\"2\"");
            WriteLiteral(">");
            
            #line 236 "Views\Html\PpmMeasurementPdf.cshtml"
                                                            Write(AppResources.Direction);
#line default
#line hidden
            WriteLiteral("<br />(");
            
            #line 236 "Views\Html\PpmMeasurementPdf.cshtml"
                                                                             Write(AppResources.Wavelength);
#line default
#line hidden
            WriteLiteral(")</th>\n");


            WriteLiteral("            <th");
            WriteLiteral(" width=\"12%\"");
            WriteLiteral(" class=\"result_header\"");
            WriteLiteral(" rowspan=\"2\"");
            WriteLiteral(">");
            
            #line 240 "Views\Html\PpmMeasurementPdf.cshtml"
                                                            Write(AppResources.Loss);
#line default
#line hidden
            WriteLiteral("</th>\n");


            WriteLiteral("            <th");
            WriteLiteral(" width=\"12%\"");
            WriteLiteral(" class=\"result_header\"");
            WriteLiteral(" rowspan=\"2\"");
            WriteLiteral(">");
            
            #line 243 "Views\Html\PpmMeasurementPdf.cshtml"
                                                            Write(AppResources.ReferenceAbbreviation);
#line default
#line hidden
            WriteLiteral("</th>\n");


            WriteLiteral("            <th");
            WriteLiteral(" width=\"20%\"");
            WriteLiteral(" class=\"result_header\"");
            WriteLiteral(" colspan=\"2\"");
            WriteLiteral(">");
            
            #line 246 "Views\Html\PpmMeasurementPdf.cshtml"
                                                            Write(AppResources.Thresholds);
#line default
#line hidden
            WriteLiteral("</th>\n");


#line 248 "Views\Html\PpmMeasurementPdf.cshtml"

            }
            else
            {
                // Header row for power:

#line default
#line hidden
            WriteLiteral("            <th");
            WriteLiteral(" width=\"25%\"");
            WriteLiteral(" class=\"result_header\"");
            WriteLiteral(" rowspan=\"2\"");
            WriteLiteral(">");
            
            #line 252 "Views\Html\PpmMeasurementPdf.cshtml"
                                                            Write(AppResources.Direction);
#line default
#line hidden
            WriteLiteral("<br />(");
            
            #line 252 "Views\Html\PpmMeasurementPdf.cshtml"
                                                                             Write(AppResources.Wavelength);
#line default
#line hidden
            WriteLiteral(")</th>\n");


            WriteLiteral("            <th");
            WriteLiteral(" width=\"15%\"");
            WriteLiteral(" class=\"result_header\"");
            WriteLiteral(" rowspan=\"2\"");
            WriteLiteral(">");
            
            #line 255 "Views\Html\PpmMeasurementPdf.cshtml"
                                                            Write(AppResources.Power);
#line default
#line hidden
            WriteLiteral("</th>\n");


            WriteLiteral("            <th");
            WriteLiteral(" width=\"25%\"");
            WriteLiteral(" class=\"result_header\"");
            WriteLiteral(" colspan=\"2\"");
            WriteLiteral(">");
            
            #line 258 "Views\Html\PpmMeasurementPdf.cshtml"
                                                           Write(AppResources.Thresholds);
#line default
#line hidden
            WriteLiteral("</th>\n");


#line 260 "Views\Html\PpmMeasurementPdf.cshtml"

            }

#line default
#line hidden
            WriteLiteral("\n\n            <th");
            WriteLiteral(" width=\"13%\"");
            WriteLiteral(" class=\"result_header\"");
            WriteLiteral(" rowspan=\"2\"");
            WriteLiteral(">");
            
            #line 264 "Views\Html\PpmMeasurementPdf.cshtml"
                                                        Write(AppResources.Status);
#line default
#line hidden
            WriteLiteral("</th>\n        </tr>\n        <tr>\n            <th");
            WriteLiteral(" class=\"result_header_small\"");
            WriteLiteral(">");
            
            #line 267 "Views\Html\PpmMeasurementPdf.cshtml"
                                                             Write(AppResources.Minimum);
#line default
#line hidden
            WriteLiteral("</th>\n            <th");
            WriteLiteral(" class=\"result_header_small\"");
            WriteLiteral(">");
            
            #line 268 "Views\Html\PpmMeasurementPdf.cshtml"
                                                             Write(AppResources.Maximum);
#line default
#line hidden
            WriteLiteral("</th>\n        </tr>\n");
            
            #line 270 "Views\Html\PpmMeasurementPdf.cshtml"
         
            foreach (var layerResult in Model.LayerResults)
            {
                string activeState = (layerResult.IsActive ? AppResources.ActiveLabel : AppResources.InactiveLabel);

                string styleForLayer = layerResult.IsActive ? "result_profile" : "result_profile_inactive";
                string styleLeftAligned = layerResult.IsActive ? "result_left_aligned" : "result_left_aligned_inactive";
                string styleRightAligned = layerResult.IsActive ? "result_right_aligned" : "result_right_aligned_inactive";
                string stylePower = layerResult.IsActive ? "result_power" : "result_power_inactive";
                int count = 0;
                foreach (var channelResult in layerResult)
                {
                    string direction = channelResult.Direction == Ralsanex.Opm.Measurements.Direction.Up ? AppResources.Upstream : AppResources.Downstream;
                    string cwString = channelResult.IsCw ? AppResources.CW : "";
                    string statusStyleForThisChannel = "result_status_inactive";
                    string extraStyleForStatus = layerResult.IsActive ? "" : "result_inactive_image";
                    var statusImageConverterForThisChannel = statusImageConverter.Convert(channelResult.Status);
                    var statusTextConverterForThisChannel = statusTextConverterForLayerResults.Convert(channelResult.Status);


                    if (layerResult.IsActive && channelResult.Status == Ralsanex.Opm.Measurements.Verdict.Pass)
                    {
                        statusStyleForThisChannel = "result_status_pass";
                    }
                    else if (layerResult.IsActive && channelResult.Status == Ralsanex.Opm.Measurements.Verdict.Fail)
                    {
                        statusStyleForThisChannel = "result_status_fail";
                    }

                    // Keep track of what channel row we are handling so we can see if we need to print/label a layer and active/inactive status
                    count++;




#line default
#line hidden
            WriteLiteral("        <tr>\n");
            
            #line 310 "Views\Html\PpmMeasurementPdf.cshtml"
             if (count == 1) // Only print this text on the first result for the layer
            {
                int rowSpan = layerResult.Count();

#line default
#line hidden
            WriteLiteral("            <td");
            WriteAttribute("class", " class=\"", "\"", new System.Tuple<string, object, bool>[] {
            System.Tuple.Create<string, object, bool>("", 
#line 313 "Views\Html\PpmMeasurementPdf.cshtml"
                                    styleForLayer
#line default
#line hidden
            , false)});
            WriteAttribute("rowspan", " rowspan=\"", "\"", new System.Tuple<string, object, bool>[] {
            System.Tuple.Create<string, object, bool>("", 
#line 313 "Views\Html\PpmMeasurementPdf.cshtml"
                                                                         rowSpan
#line default
#line hidden
            , false)});
            WriteLiteral(">");
            
            #line 313 "Views\Html\PpmMeasurementPdf.cshtml"
                                                               Write(layerResult.LayerName);
#line default
#line hidden
            WriteLiteral("</td>\n");


            WriteLiteral("            <td");
            WriteAttribute("class", " class=\"", "\"", new System.Tuple<string, object, bool>[] {
            System.Tuple.Create<string, object, bool>("", 
#line 314 "Views\Html\PpmMeasurementPdf.cshtml"
                                  styleLeftAligned
#line default
#line hidden
            , false)});
            WriteAttribute("rowspan", " rowspan=\"", "\"", new System.Tuple<string, object, bool>[] {
            System.Tuple.Create<string, object, bool>("", 
#line 314 "Views\Html\PpmMeasurementPdf.cshtml"
                                                                       rowSpan
#line default
#line hidden
            , false)});
            WriteLiteral(">");
            
            #line 314 "Views\Html\PpmMeasurementPdf.cshtml"
                                                          Write(activeState);
#line default
#line hidden
            WriteLiteral("</td>\n");


#line 315 "Views\Html\PpmMeasurementPdf.cshtml"
            }

#line default
#line hidden
            WriteLiteral("\n\n            <td");
            WriteAttribute("class", " class=\"", "\"", new System.Tuple<string, object, bool>[] {
            System.Tuple.Create<string, object, bool>("", 
#line 318 "Views\Html\PpmMeasurementPdf.cshtml"
                                  styleLeftAligned
#line default
#line hidden
            , false)});
            WriteLiteral(">");
            
            #line 318 "Views\Html\PpmMeasurementPdf.cshtml"
                                                Write(direction);
#line default
#line hidden
            WriteLiteral(" ");
            
            #line 318 "Views\Html\PpmMeasurementPdf.cshtml"
                                                                 Write(cwString);
#line default
#line hidden
            WriteLiteral("<br />(");
            
            #line 318 "Views\Html\PpmMeasurementPdf.cshtml"
                                                                              Write(channelResult.Wavelength);
#line default
#line hidden
            WriteLiteral(" nm)</td>\n            <td");
            WriteAttribute("class", " class=\"", "\"", new System.Tuple<string, object, bool>[] {
            System.Tuple.Create<string, object, bool>("", 
#line 319 "Views\Html\PpmMeasurementPdf.cshtml"
                                  stylePower
#line default
#line hidden
            , false)});
            WriteLiteral(">");
            
            #line 319 "Views\Html\PpmMeasurementPdf.cshtml"
                                             Write(channelResult.LabelValueAndUnit);
#line default
#line hidden
            WriteLiteral("</td>\n");


#line 320 "Views\Html\PpmMeasurementPdf.cshtml"
            if (Model.Measurement.MeasurementType == Ralsanex.Opm.Measurements.MeasurementType.Loss)
            {
                // Tags for reference:
                string RefEditMarker = Model.Measurement.ReferenceIsEdited == true ? "*" : "";

#line default
#line hidden
            WriteLiteral("            <td");
            WriteAttribute("class", " class=\"", "\"", new System.Tuple<string, object, bool>[] {
            System.Tuple.Create<string, object, bool>("", 
#line 324 "Views\Html\PpmMeasurementPdf.cshtml"
                                  styleRightAligned
#line default
#line hidden
            , false)});
            WriteLiteral(">");
            
            #line 324 "Views\Html\PpmMeasurementPdf.cshtml"
                                                   Write(RefEditMarker);
#line default
#line hidden
            
            #line 324 "Views\Html\PpmMeasurementPdf.cshtml"
                                                                     Write(channelResult.LabelReferenceValue);
#line default
#line hidden
            WriteLiteral(" ");
            
            #line 324 "Views\Html\PpmMeasurementPdf.cshtml"
                                                                                           Write(channelResult.ReferenceUnit);
#line default
#line hidden
            WriteLiteral("</td>\n");


#line 325 "Views\Html\PpmMeasurementPdf.cshtml"

            }

#line default
#line hidden
            WriteLiteral("\n\n            <td");
            WriteAttribute("class", " class=\"", "\"", new System.Tuple<string, object, bool>[] {
            System.Tuple.Create<string, object, bool>("", 
#line 328 "Views\Html\PpmMeasurementPdf.cshtml"
                                  styleRightAligned
#line default
#line hidden
            , false)});
            WriteLiteral(">");
            
            #line 328 "Views\Html\PpmMeasurementPdf.cshtml"
                                                        Write(string.Format("{0:F2}", channelResult.MinimumValue));
#line default
#line hidden
            WriteLiteral(" ");
            
            #line 328 "Views\Html\PpmMeasurementPdf.cshtml"
                                                                                               Write(channelResult.ThresholdUnit);
#line default
#line hidden
            WriteLiteral("</td>\n            <td");
            WriteAttribute("class", " class=\"", "\"", new System.Tuple<string, object, bool>[] {
            System.Tuple.Create<string, object, bool>("", 
#line 329 "Views\Html\PpmMeasurementPdf.cshtml"
                                  styleRightAligned
#line default
#line hidden
            , false)});
            WriteLiteral(">");
            
            #line 329 "Views\Html\PpmMeasurementPdf.cshtml"
                                                        Write(string.Format("{0:F2}", channelResult.MaximumValue));
#line default
#line hidden
            WriteLiteral(" ");
            
            #line 329 "Views\Html\PpmMeasurementPdf.cshtml"
                                                                                               Write(channelResult.ThresholdUnit);
#line default
#line hidden
            WriteLiteral("</td>\n            <td");
            WriteAttribute("class", " class=\"", "\"", new System.Tuple<string, object, bool>[] {
            System.Tuple.Create<string, object, bool>("", 
#line 330 "Views\Html\PpmMeasurementPdf.cshtml"
                                  statusStyleForThisChannel
#line default
#line hidden
            , false)});
            WriteLiteral("><img");
            WriteAttribute("class", " class=\"", "\"", new System.Tuple<string, object, bool>[] {
            System.Tuple.Create<string, object, bool>("", 
#line 330 "Views\Html\PpmMeasurementPdf.cshtml"
                                                                                                      extraStyleForStatus
#line default
#line hidden
            , false)});
            WriteAttribute("src", " src=\"", "\"", new System.Tuple<string, object, bool>[] {
            System.Tuple.Create<string, object, bool>("", 
#line 330 "Views\Html\PpmMeasurementPdf.cshtml"
                                                                                                                             statusImageConverterForThisChannel
#line default
#line hidden
            , false)});
            WriteLiteral(" width=\"12pt\"");
            WriteLiteral(" />&nbsp;");
            
            #line 330 "Views\Html\PpmMeasurementPdf.cshtml"
                                                                                                                                                                                                  Write(statusTextConverterForThisChannel);
#line default
#line hidden
            WriteLiteral("</td>\n        </tr>\n");


#line 332 "Views\Html\PpmMeasurementPdf.cshtml"
                }
            }

#line default
#line hidden
            WriteLiteral("\n    </table>\n");
            
            #line 336 "Views\Html\PpmMeasurementPdf.cshtml"
     if (Model.Measurement.ReferenceIsEdited == true && Model.Measurement.MeasurementType == Ralsanex.Opm.Measurements.MeasurementType.Loss)
    {

#line default
#line hidden
            WriteLiteral("    <div");
            WriteLiteral(" class=\"ident_ref_note\"");
            WriteLiteral(">");
            
            #line 338 "Views\Html\PpmMeasurementPdf.cshtml"
                                                  Write(AppResources.UserEditedReference);
#line default
#line hidden
            WriteLiteral("</div>\n");


#line 339 "Views\Html\PpmMeasurementPdf.cshtml"
    }

#line default
#line hidden
            WriteLiteral("\n\n    <div");
            WriteLiteral(" width=\"100%\"");
            WriteLiteral(" class=\"page_footer\"");
            WriteLiteral(">\n        <table");
            WriteLiteral(" width=\"100%\"");
            WriteLiteral(">\n            <tr>\n                <td");
            WriteLiteral(" width=\"100pt\"");
            WriteLiteral(">\n                    <img");
            WriteLiteral(" src=\"logo_dorlerex.svg\"");
            WriteLiteral(" height=\"20pt\"");
            WriteLiteral(" alt=\"DORLEREX\"");
            WriteLiteral(">\n                </td>\n                <td");
            WriteLiteral(" width=\"1\"");
            WriteLiteral(" style=\"text-align: right; white-space: nowrap;\"");
            WriteLiteral(">");
            
            #line 346 "Views\Html\PpmMeasurementPdf.cshtml"
                                                                             Write(AppResources.Signature);
#line default
#line hidden
            WriteLiteral(":</td>\n                <td");
            WriteLiteral(" width=\"*\"");
            WriteLiteral(" class=\"signature_cell\"");
            WriteLiteral(">&nbsp;</td>\n");
            
            #line 348 "Views\Html\PpmMeasurementPdf.cshtml"
                
                string dateString = dateTimeConverter.Convert(DateTime.Now, true);

#line default
#line hidden
            WriteLiteral("                <td");
            WriteLiteral(" width=\"1\"");
            WriteLiteral(" style=\"text-align: right; white-space: nowrap;\"");
            WriteLiteral(">");
            
            #line 350 "Views\Html\PpmMeasurementPdf.cshtml"
                                                                             Write(AppResources.Date);
#line default
#line hidden
            WriteLiteral(": ");
            
            #line 350 "Views\Html\PpmMeasurementPdf.cshtml"
                             Write(dateString);
#line default
#line hidden
            WriteLiteral("</td>\n");
            WriteLiteral("\n            </tr>\n        </table>\n    </div>\n</body>\n</html>");
        }
    }
}
#pragma warning restore 1591
