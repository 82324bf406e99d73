/*
 * Fetches device orders from a REST service and posts device results back to it, converting
 * between the service's DirectiveLine and Test shapes and the driver's WebDriverDirectiveLine and
 * WebTestResultValue shapes. Orders is a lazily created singleton whose fetch methods share one
 * bearer-token holder and whose save methods share another. Each holder is filled on demand from
 * Authentication.GetAuth, and a ten-minute timer hands both an empty token. The public Get methods
 * call the GetOrderedLines or GetOrderedLinesByBarcodes overloads, which post a JSON body and
 * parse the reply with GetOrderAnswer.FromJson. SaveDeviceResults filters and converts lines
 * before SaveResult posts them, and every HTTP call blocks on .Result.
 */
using DataAccessWeb.Rest.Classes;
using LISDataAccess.Entities.PreanaliticEntities;
using LISDataAccess.Entities.ResultInputEntities;
using LISDataAccess.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Security;
using System.Text;
using System.Threading;
using System.Timers;
using DirectiveLine = DataAccessWeb.Rest.Classes.DirectiveLine;

namespace DataAccessWeb.Rest
{
	/// <summary>
	/// Only one instance exists, reached through Instance, so the token holders, the first-run
	/// flags and OrdersDic are shared by every caller in the process.
	/// </summary>
	public class Orders
	{
		/// <summary>
		/// Holds the time of the most recent GetOrderedLines call that passed the first-run checks;
		/// the code shown only writes it.
		/// </summary>
		private DateTime lastCall;

		/// <summary>
		/// Holds the bearer token for the two order-fetching endpoints, kept apart from the one
		/// used for saving.
		/// </summary>
		private TokenClass tokenLocker;

		private TokenClass tokenSaveLocker;


		/// <summary>
		/// These fields hold the last token read from each holder, and each request sends it in its
		/// Authorization header.
		/// </summary>
		private string token = "";
		private string tokenSave = "";



		/// <summary>
		/// Track whether GetOrderedLines has run yet in auto mode and in manual mode, which decides
		/// when lastCall is updated.
		/// </summary>
		private bool firstRunAuto = true;
		private bool firstRunOrder = true;

		/// <summary>
		/// Protected so that instances come only from OrdersCreator; this runs once, on the first
		/// read of Instance.
		/// </summary>
		protected Orders()
		{
			// Adds a process-wide certificate check that accepts a server certificate only when
			// TLS reports no policy errors at all.
			ServicePointManager.ServerCertificateValidationCallback += (sender, certificate, chain, errors) =>
			{
				return errors == SslPolicyErrors.None;
			};

			tokenLocker = new TokenClass();
			tokenSaveLocker = new TokenClass();
			// Fires refreshTimer_Elapsed every 600,000 ms (10 * 60 * 1000, ten minutes), starting
			// ten minutes after construction and repeating while enabled.
			System.Timers.Timer tokenRefreshTimer = new System.Timers.Timer(10 * 60 * 1000);
			tokenRefreshTimer.Elapsed += refreshTimer_Elapsed;
			tokenRefreshTimer.Enabled = true;

		}

		/// <summary>
		/// Runs on a timer thread and passes an empty string to both token holders; the fetch and
		/// save methods call Authentication.GetAuth whenever a holder returns an empty token.
		/// </summary>
		private void refreshTimer_Elapsed(object sender, ElapsedEventArgs e)
		{

			tokenLocker.RefreshToken("");
			tokenSaveLocker.RefreshToken("");
			CommonLib.ApplicationLogger.Information("refresh tokens");
		}


		/// <summary>
		/// Returns the single shared Orders, built on first access through the nested holder class.
		/// </summary>
		public static Orders Instance
		{
			get
			{
				return OrdersCreator.Instance;
			}
		}

		/// <summary>
		/// Nested holder for lazy singleton creation: the static instance field is initialized when
		/// OrdersCreator is first touched, which happens on the first read of Orders.Instance.
		/// </summary>
		private sealed class OrdersCreator
		{
			/// <summary>
			/// An explicit static constructor, even an empty one, stops the type from being marked
			/// beforefieldinit, so the instance is not created before the first access.
			/// </summary>
			static OrdersCreator()
			{
			}
			public static Orders Instance
			{
				get
				{
					return instance;
				}
			}
			private static readonly Orders instance = new Orders();
		}

		/// <summary>
		/// Keyed by device system name; the two Web methods create it lazily and add an empty inner
		/// dictionary per device, and nothing shown here fills the inner dictionaries.
		/// </summary>
		public Dictionary<string, Dictionary<string, OrderToSave>> OrdersDic { get; set; }

		/// <summary>
		/// Fetches orders for each device name in turn and converts every returned DirectiveLine
		/// into a WebDriverDirectiveLine, with the Test entries copied into WebTestResultValue
		/// items. A device whose fetch returns null is skipped. The rackmode argument is not passed
		/// on; the call always sends false.
		/// </summary>
		public IEnumerable<WebDeviceOrder> GetOrderedDriverDirectiveLines(IEnumerable<string> deviceSystemNames, bool rackmode, bool autoOrder)
		{
			CommonLib.ApplicationLogger.Information("Get orders with auto " + autoOrder);
			List<WebDeviceOrder> webDeviceOrders = new List<WebDeviceOrder>();
			if (OrdersDic == null)
			{
				OrdersDic = new Dictionary<string, Dictionary<string, OrderToSave>>();
			}
			foreach (string deviceSystemName in deviceSystemNames)
			{
				// Each device name costs one blocking POST, so N names make N sequential requests;
				// a transport exception thrown inside GetOrderedLines ends the whole loop.
				IEnumerable<DeviceOrder> deviceOrders = GetOrderedLines(deviceSystemName, false, autoOrder);
				if (deviceOrders != null)
				{
					// The device key is added only when its fetch returned a list, even an empty
					// one.
					if (!OrdersDic.ContainsKey(deviceSystemName))
					{
						OrdersDic.Add(deviceSystemName, new Dictionary<string, OrderToSave>());
					}
					foreach (DeviceOrder deviceOrder in deviceOrders)
					{
						// One WebDeviceOrder per service order, keeping the service's order Id.
						WebDeviceOrder webDeviceOrder = new WebDeviceOrder(deviceSystemName, deviceOrder.Id);
						List<WebDriverDirectiveLine> webDriverDirectiveLines = new List<WebDriverDirectiveLine>();

						DateTime tmp = new DateTime();
						foreach (DirectiveLine dirLine in deviceOrder.DirectiveLines)
						{							
							// Missing ids become -1, but a missing IdMethod becomes 0. An empty
							// OrderedDate becomes the current time, and any other value goes
							// through DateTime.Parse, which throws on an unparsable string. A
							// birth date that fails TryParse becomes null. Sex "M" maps to Male,
							// "F" to Female and anything else, including null, to Undefined.
							// SaveDeviceResults applies the reverse mapping, so the two must be
							// changed together.
							WebDriverDirectiveLine webDriverLine = new WebDriverDirectiveLine {
								AlternativeBarcode = dirLine.SampleBarcode,
								CreatorSharedId = dirLine.CreatorId == null ? -1 : (long)dirLine.CreatorId,
								DeviceSystemName = deviceSystemName,
								Id = dirLine.Id,
								IdBiomaterialType = dirLine.IdBiomaterialType == null ? -1 : (long)dirLine.IdBiomaterialType,
								IdDevice = dirLine.IdDevice == null ? -1 : (long)dirLine.IdDevice,
								IdMethod = dirLine.IdMethod == null ? 0 : (long)dirLine.IdMethod,
								IdSample = dirLine.IdSample == null ? -1 : (long)dirLine.IdSample,
								OrderedDate = string.IsNullOrEmpty(dirLine.OrderedDate) ? DateTime.Now : DateTime.Parse(dirLine.OrderedDate),
								PatientAge = dirLine.PatientAge == null ? (double?)null : ((int?)dirLine.PatientAge == null ? (double?)null : (int)dirLine.PatientAge),
								PatientBirthDate = dirLine.PatientBirthDate == null || string.IsNullOrEmpty(dirLine.PatientBirthDate) || !DateTime.TryParse(dirLine.PatientBirthDate, out tmp) ? (DateTime?)null
													: DateTime.Parse(dirLine.PatientBirthDate),
								PatientDepartment = "",
								PatientExtId = dirLine.PatientExtId,
								PatientId = dirLine.PatientId,
								PatientName1 = dirLine.PatientSurname,
								PatientName2 = dirLine.PatientName,
								PatientName3 = dirLine.PatientSecondName,
								PatientSex = (dirLine.Sex == "M") ? Sex.Male : (dirLine.Sex == "F" ? Sex.Female : Sex.Undefined),
								Position = -1,
								RequestedBarcode = dirLine.SampleBarcode,
								SampleBarcode = dirLine.SampleBarcode,
								SenderInfo = "",
								SenderOrganization = ""
							};
							CommonLib.ApplicationLogger.Information("OrderedWW " + webDriverLine.SampleBarcode + " Biomat " + webDriverLine.IdBiomaterialType.ToString() + " Device " + deviceSystemName);
							// Builds a log line of test ids; tests 5 and 7 give "spec 5, spec 7,
							// ".
							string testsString = "";
							foreach (Test test in dirLine.Tests)
							{
								WebTestResultValue webTestResultValue = new WebTestResultValue
								{
									ResultTypeData=test.ResultTypeData,
									TestId = test.TestId,
									MuId = test.MuId,
                                    Value= test.Value
											};								
								webDriverLine.Tests.Add(webTestResultValue);
								testsString += "spec ";
								testsString += test.TestId.ToString() + ", ";
							}
							CommonLib.ApplicationLogger.Information("TestsWW " + testsString);
							webDriverDirectiveLines.Add(webDriverLine);
						}
						// Lines are copied into an array in the order the service returned them.
						webDeviceOrder.Lines = webDriverDirectiveLines.ToArray() ;
						webDeviceOrders.Add(webDeviceOrder);
					}
				}
			}

			return webDeviceOrders;
		}

		/// <summary>
		/// Uses offset 0 and limit 100; neither value reaches the request body.
		/// </summary>
		public IEnumerable<DeviceOrder> GetOrderedLines(string  workplaceId, bool rackmode, bool autoOrder)
		{
			return GetOrderedLines(workplaceId, rackmode, 0, 100, autoOrder);
		}

		/// <summary>
		/// Sends one POST to DirectiveLinesAddress plus DirectiveLinesPath +
		/// "GetOrderedDriverDirectiveLines" for a single device name and returns the parsed
		/// DeviceOrders, or an empty list when the reply has none.
		/// </summary>
		public IEnumerable<DeviceOrder> GetOrderedLines(string workplaceId, bool rackmode, int offset, int limit, bool autoOrder)
		{
			// The first auto call and the first manual call each set lastCall once. Later calls
			// set it only after both kinds have run, so repeated auto calls before any manual one
			// leave it unchanged.
			DateTime thisCall = DateTime.Now;
			if (autoOrder && firstRunAuto)
			{
				firstRunAuto = false;
				lastCall = thisCall;
			}
			if (!autoOrder && firstRunOrder)
			{
				firstRunOrder = false;
				lastCall = thisCall;
			}
			else
			{
				if (!firstRunOrder && !firstRunAuto)
				{
					lastCall = thisCall;
				}
			}
			// An empty token from the holder triggers a login through Authentication.GetAuth, and
			// the new token is stored back for later calls.
			token = tokenLocker.GetToken();
			if (String.IsNullOrEmpty(token))
			{
				token = Authentication.GetAuth();
				tokenLocker.RefreshToken(token);
			}
			string address = WebConfig.AppConfig.DirectiveLinesAddress;
			string path = WebConfig.AppConfig.DirectiveLinesPath + "GetOrderedDriverDirectiveLines";
	
			// Setting SystemDefault lets the operating system choose the TLS version; the setting
			// is process-wide and affects every later connection.
			if (address.ToLower().Contains("https"))
			{
				ServicePointManager.SecurityProtocol = SecurityProtocolType.SystemDefault;
			}

			// The client returned by HttpClientBuilder gets its base address, Accept header and
			// bearer token set right here, before each request.
			HttpClient client = HttpClientBuilder.Build();			
			{
				client.BaseAddress = new Uri(address);
				string jsonString;
				// In both branches RackMode is sent as false and the device name is the only entry
				// in DeviceSystemNames.
				if (autoOrder)
				{
					jsonString = new StringBuilder().
								AppendLine("{").							
								AppendLine("\"DeviceSystemNames\": [\"" + workplaceId + "\"],").							
								AppendLine("\"RackMode\": false").
								AppendLine("}").AppendLine().ToString();
				}
				else
				{
					jsonString = new StringBuilder().
								AppendLine("{").								
								AppendLine("\"DeviceSystemNames\": [\"" + workplaceId + "\"],").
								AppendLine("\"RackMode\": false").
								AppendLine("}").AppendLine().ToString();
				}

				MediaTypeWithQualityHeaderValue contentType = new MediaTypeWithQualityHeaderValue("application/json");
				client.DefaultRequestHeaders.Accept.Add(contentType);

				var jsonContent = new StringContent(jsonString.ToString(), Encoding.UTF8, "application/json");
				
				client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
				// The POST sits outside the try, so a transport failure or timeout propagates to
				// the caller instead of being logged here.
				var response = client.PostAsync(path, jsonContent).Result;
				string rString = "";

				try
				{
					rString = response.Content.ReadAsStringAsync().Result;
					// With logging on, the request and the reply are logged before the status
					// check. The catch logs them only at level 0, so an error reply is written
					// once at either level.
					if (LogServices.Instance.LogLevel > 0 && !string.IsNullOrEmpty(rString))
					{
						CommonLib.ApplicationLogger.Information("GetOrderedLines");
						CommonLib.ApplicationLogger.Information(jsonString);
						CommonLib.ApplicationLogger.Information(rString);
					}
					response.EnsureSuccessStatusCode();
				}
				catch (Exception ex)
				{
					// At level 0 the request and reply appear in the log only when the call failed
					// and the body was not empty.
					if (LogServices.Instance.LogLevel == 0 && !string.IsNullOrEmpty(rString))
					{
						CommonLib.ApplicationLogger.Information("GetOrderedLines");
						CommonLib.ApplicationLogger.Information(jsonString);
						CommonLib.ApplicationLogger.Information(rString);
					}
					CommonLib.ApplicationLogger.Information("Error in GetOrderedLines " + ex.Message);
				}
				// The body is parsed even after a failure status or a caught error, so an error
				// body or an empty string reaches FromJson. A null answer or null DeviceOrders
				// gives an empty list, never null.
				GetOrderAnswer ords = GetOrderAnswer.FromJson(rString);
				List<DeviceOrder> ordersOut = new List<DeviceOrder>();
				if (ords != null && ords.DeviceOrders != null)
				{
					ordersOut.AddRange(ords.DeviceOrders);
				}
				return ordersOut;
			}
		}

		/// <summary>
		/// Asks for orders one barcode at a time for a single device and converts them with the
		/// same mapping as GetOrderedDriverDirectiveLines. The autoSuggestBarcode and idDepartment
		/// arguments do not reach the request.
		/// </summary>
		public IEnumerable<WebDeviceOrder> GetDriverDirectiveLinesByBarcodes(string deviceSystemName, IEnumerable<string> barcodes, bool autoSuggestBarcode, long idDepartment)
		{
			string devName = deviceSystemName;
			List<WebDeviceOrder> webDeviceOrders = new List<WebDeviceOrder>();
			if (OrdersDic == null)
			{
				OrdersDic = new Dictionary<string, Dictionary<string, OrderToSave>>();
			}
			// Unlike the device-list method, the key is added before any fetch, so it exists even
			// when no barcode returns orders.
			if (!OrdersDic.ContainsKey(devName))
			{
				OrdersDic.Add(devName, new Dictionary<string, OrderToSave>());
			}
			foreach (string barcode in barcodes)
			{
				CommonLib.ApplicationLogger.Information("ByBarcode " + barcode);
				// Each barcode is a separate blocking POST; three barcodes mean three requests,
				// and their orders are appended in barcode order.
				IEnumerable<DeviceOrder> deviceOrders = GetOrderedLinesByBarcodes(devName, barcode);
				if (deviceOrders != null)
				{
					foreach (DeviceOrder deviceOrder in deviceOrders)
					{
						WebDeviceOrder webDeviceOrder = new WebDeviceOrder(devName, deviceOrder.Id);
						List<WebDriverDirectiveLine> webDriverDirectiveLines = new List<WebDriverDirectiveLine>();
						DateTime tmp = new DateTime();

						foreach (DirectiveLine dirLine in deviceOrder.DirectiveLines)
						{
							
							// Mirrors the mapping in GetOrderedDriverDirectiveLines, with the same
							// sentinel values (-1, and 0 for IdMethod) and the same date and sex
							// rules, so any change must be made in both places and in
							// SaveDeviceResults.
							WebDriverDirectiveLine webDriverLine = new WebDriverDirectiveLine
							{
								AlternativeBarcode = dirLine.SampleBarcode,
								CreatorSharedId = dirLine.CreatorId == null ? -1 : (long)dirLine.CreatorId,
								DeviceSystemName = devName,
								Id = dirLine.Id,
								IdBiomaterialType = dirLine.IdBiomaterialType == null ? -1 : (long)dirLine.IdBiomaterialType,
								IdDevice = dirLine.IdDevice == null ? -1 : (long)dirLine.IdDevice,
								IdMethod = dirLine.IdMethod == null ? 0 : (long)dirLine.IdMethod,
								IdSample = dirLine.IdSample == null ? -1 : (long)dirLine.IdSample,
								OrderedDate = string.IsNullOrEmpty(dirLine.OrderedDate) ? DateTime.Now : DateTime.Parse(dirLine.OrderedDate),
								PatientAge = dirLine.PatientAge == null ? (double?)null :  ((int?)dirLine.PatientAge == null? (double?)null: (int)dirLine.PatientAge),
								PatientBirthDate =  dirLine.PatientBirthDate == null || string.IsNullOrEmpty(dirLine.PatientBirthDate) || !DateTime.TryParse(dirLine.PatientBirthDate, out tmp) ? (DateTime?)null
													: DateTime.Parse(dirLine.PatientBirthDate),
								PatientDepartment = "",
								PatientExtId = dirLine.PatientExtId,
								PatientId = dirLine.PatientId,
								PatientName1 = dirLine.PatientSurname,
								PatientName2 = dirLine.PatientName,
								PatientName3 = dirLine.PatientSecondName,
								PatientSex = (dirLine.Sex == "M") ? Sex.Male : (dirLine.Sex == "F" ? Sex.Female : Sex.Undefined),
								Position = -1,
								RequestedBarcode = dirLine.SampleBarcode,
								SampleBarcode = dirLine.SampleBarcode,
								SenderInfo = "",
								SenderOrganization = ""
							};
							CommonLib.ApplicationLogger.Information("ByBarcodeWW " + webDriverLine.SampleBarcode + " Biomat " + webDriverLine.IdBiomaterialType.ToString() + " Device " + devName);
							string testsString = "";
							foreach (Test test in dirLine.Tests)
							{
								WebTestResultValue webTestResultValue = new WebTestResultValue
								{
									ResultTypeData = test.ResultTypeData,
									TestId = test.TestId,
									MuId = test.MuId,
									Value = test.Value
								};
								webDriverLine.Tests.Add(webTestResultValue);
								testsString += "spec ";
								testsString += test.TestId.ToString() + ", ";
							}
							CommonLib.ApplicationLogger.Information("TestsWW " + testsString);
							webDriverDirectiveLines.Add(webDriverLine);
						}
						webDeviceOrder.Lines = webDriverDirectiveLines.ToArray();
						webDeviceOrders.Add(webDeviceOrder);
					}
				}
			}

			return webDeviceOrders;
		}
		   


		/// <summary>
		/// Uses offset 0 and limit 1, which are not sent in the request body.
		/// </summary>
		public IEnumerable<DeviceOrder> GetOrderedLinesByBarcodes(string workplaceId, string barcode)
		{
			return GetOrderedLinesByBarcodes(workplaceId, 0, 1, barcode);
		}

		/// <summary>
		/// Posts one barcode to the GetDriverDirectiveLinesByBarcodes endpoint using the shared
		/// fetch token and returns the parsed DeviceOrders, or an empty list.
		/// </summary>
		public IEnumerable<DeviceOrder> GetOrderedLinesByBarcodes(string workplaceId, int offset, int limit, string barcode)
		{
			token = tokenLocker.GetToken();
			if (string.IsNullOrEmpty(token) )
			{
				token = Authentication.GetAuth();
				tokenLocker.RefreshToken(token);
			}

			string address = WebConfig.AppConfig.DirectiveLinesAddress;
			string path = WebConfig.AppConfig.DirectiveLinesPath + "GetDriverDirectiveLinesByBarcodes";


			if (address.ToLower().Contains("https"))
			{
				ServicePointManager.SecurityProtocol = SecurityProtocolType.SystemDefault;
			}

			HttpClient client = HttpClientBuilder.Build();			
			{
				client.BaseAddress = new Uri(address);
				// AutoSuggestBarcode goes out as the string "false" and Department as the string
				// "null", not as JSON literals. The Barcodes array always holds exactly one entry.
				string jsonString = new StringBuilder().
								AppendLine("{").
								AppendLine("\"DeviceSystemName\": \"" + workplaceId + "\",").
								AppendLine("\"Barcodes\": [\"" + barcode + "\"],").
								AppendLine("\"AutoSuggestBarcode\": \"false\",").
								AppendLine("\"Department\": \"null\"").
								AppendLine("}").AppendLine().ToString();

				MediaTypeWithQualityHeaderValue contentType = new MediaTypeWithQualityHeaderValue("application/json");
				client.DefaultRequestHeaders.Accept.Add(contentType);

				var jsonContent = new StringContent(jsonString.ToString(), Encoding.UTF8, "application/json");
				client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
				var response = client.PostAsync(path, jsonContent).Result;
				string rString = "";

				try
				{
					rString = response.Content.ReadAsStringAsync().Result;
					// Unlike GetOrderedLines, this logs the request and reply at log levels above
					// 0 even when the reply is empty.
					if (LogServices.Instance.LogLevel > 0 )
					{
						CommonLib.ApplicationLogger.Information("GetLinesByBarcodes");
						CommonLib.ApplicationLogger.Information(jsonString);
						CommonLib.ApplicationLogger.Information("GetByBarcodeReturn: ");
						CommonLib.ApplicationLogger.Information(rString);
					}
					response.EnsureSuccessStatusCode();
				}
				catch (Exception ex)
				{
					if (LogServices.Instance.LogLevel == 0 && !string.IsNullOrEmpty(rString))
					{
						CommonLib.ApplicationLogger.Information("GetLinesByBarcodes");
						CommonLib.ApplicationLogger.Information(jsonString);
						CommonLib.ApplicationLogger.Information("GetByBarcodeReturn: ");
						CommonLib.ApplicationLogger.Information(rString);
					}
					CommonLib.ApplicationLogger.Information("Error in GetLinesByBarcodes " + ex.Message);
				}
				GetOrderAnswer ords = GetOrderAnswer.FromJson(rString);
				List<DeviceOrder> ordersOut = new List<DeviceOrder>();
				if (ords != null && ords.DeviceOrders != null)
				{
					ordersOut.AddRange(ords.DeviceOrders);
				}
				return ordersOut;
			}
		}

		/// <summary>
		/// Converts driver lines back to service DirectiveLines, drops tests without a value and
		/// lines left with no tests, then posts what remains through SaveResult. When every line is
		/// dropped, SaveResult still posts an empty array and returns an empty list.
		/// </summary>
		public IEnumerable<DirectiveLineStatusInfo> SaveDeviceResults(IEnumerable<WebDriverDirectiveLine> lines)
		{
			CommonLib.ApplicationLogger.Information("Start test result saving");
			List<DirectiveLine> dirLines = new List<DirectiveLine>();
			foreach (WebDriverDirectiveLine line in lines)
			{
				// Reverses the load mapping. IdBiomaterialType 0 or less becomes 1, IdMethod 0 or
				// less becomes null, so the 0 placed on load turns back into null, and IdSample
				// below 0 becomes null. Dates are written as "yyyy-MM-dd HH:mm", which drops
				// seconds, and Undefined sex is written as "U".
				DirectiveLine dirLine = new DirectiveLine
				{
					SampleBarcode = line.SampleBarcode,
					DeviceSystemName = line.DeviceSystemName,
					Id = line.Id,
					IdBiomaterialType = line.IdBiomaterialType <= 0? 1 : line.IdBiomaterialType,
					IdDevice = line.IdDevice,
					IdMethod = line.IdMethod <= 0 ? (long?)null : line.IdMethod,
					IdSample = line.IdSample < 0 ? (long?)null : line.IdSample,
					OrderedDate = line.OrderedDate.ToString("yyyy-MM-dd HH:mm"),
					PatientAge = line.PatientAge == null ? (int?)null : (int?)line.PatientAge,
					PatientBirthDate = line.PatientBirthDate == null ? "" : line.PatientBirthDate.Value.ToString("yyyy-MM-dd HH:mm"),
					PatientDepartment = "", 
					PatientExtId = line.PatientExtId,
					PatientId = line.PatientId,
					PatientSurname = line.PatientName1,
					PatientName = line.PatientName2,
					PatientSecondName = line.PatientName3,
					Sex = (line.PatientSex == Sex.Male) ? "M" : (line.PatientSex == Sex.Female ? "F" : "U"),
					RequestedBarcode = line.SampleBarcode,
					SenderInfo = "",
					SenderOrganization = ""
				};
				List<Test> testsOut = new List<Test>();
				foreach (WebTestResultValue test in line.Tests)
				{
					// A test whose Value is null or empty is logged and left out; with tests A
					// (Value "") and B (Value "4.2"), only B is sent.
					if (string.IsNullOrEmpty(test.Value))
					{
						CommonLib.ApplicationLogger.Information("No result for test " + test.TestId.ToString() + " for sample with barcode "
							+ dirLine.SampleBarcode + " for device " + dirLine.DeviceSystemName);
						continue;
					}
					Test testOut = new Test
					{
						ResultTypeData = test.ResultTypeData,
						TestId = test.TestId,
						MuId = test.MuId,
						Value = test.Value
					};
					testsOut.Add(testOut);
				}
				// A line with no valued tests is not submitted at all, so it gets no status entry
				// in the result.
				if (testsOut.Count > 0)
				{
					dirLine.Tests = testsOut.ToArray();
					dirLines.Add(dirLine);
				}
			}
			// The returned statuses cover only the submitted lines, so callers cannot expect one
			// entry per input line.
			return SaveResult(dirLines);
		}
		       




		/// <summary>
		/// Logs the start of saving and returns an empty list without sending any request.
		/// </summary>
		public IEnumerable<DirectiveLineStatusInfo> SaveBacDeviceResults(IEnumerable<BacDriverDirectiveLine> lines)
		{
			CommonLib.ApplicationLogger.Information("Start bac test result saving");
			List<DirectiveLineStatusInfo> savingResult = new List<DirectiveLineStatusInfo>();
			
			return savingResult;
		}




		/// <summary>
		/// Posts all lines in one request to SaveResultsAddress and SaveResultsPath, using the save
		/// token holder so this endpoint's token is kept apart from the fetch token.
		/// </summary>
		public List<DirectiveLineStatusInfo> SaveResult(List<DirectiveLine> lines)
		{
			List<DirectiveLineStatusInfo> savingResult = new List<DirectiveLineStatusInfo>();

			// A login happens whenever the save holder returns an empty token, which can follow
			// the ten-minute timer.
			tokenSave = tokenSaveLocker.GetToken();
			if (String.IsNullOrEmpty(tokenSave))
			{
				tokenSave = Authentication.GetAuth();
				tokenSaveLocker.RefreshToken(tokenSave);
			}
			

			string address = WebConfig.AppConfig.SaveResultsAddress;
			string path = WebConfig.AppConfig.SaveResultsPath;
		

			if (address.ToLower().Contains("https"))
			{
				ServicePointManager.SecurityProtocol = SecurityProtocolType.SystemDefault;
			}

			HttpClient client = HttpClientBuilder.Build();			
			{
				client.BaseAddress = new Uri(address);
				
				// The serialized array is wrapped as the DirectiveLines property of an outer
				// object; for two lines the body reads {"DirectiveLines": [ {...}, {...} ]}, with
				// line breaks around the array.
				string jsonString = JsonConvert.SerializeObject(lines);
				jsonString = "{ \n\r\"DirectiveLines\": \n\r" + jsonString + "\n\r}";
				MediaTypeWithQualityHeaderValue contentType = new MediaTypeWithQualityHeaderValue("application/json");
				client.DefaultRequestHeaders.Accept.Add(contentType);

				var jsonContent = new StringContent(jsonString.ToString(), Encoding.UTF8, "application/json");
				
				client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", tokenSave);
				string rString = "";
				try
				{
					// Unlike the fetch methods, the post itself is inside the try, so transport
					// failures are logged here instead of thrown, and no line is reported.
					var response = client.PostAsync(path, jsonContent).Result;
					rString = response.Content.ReadAsStringAsync().Result;
					if (LogServices.Instance.LogLevel > 0 )
					{
						CommonLib.ApplicationLogger.Information("Result object to save: ");
						CommonLib.ApplicationLogger.Information(jsonString);
						CommonLib.ApplicationLogger.Information("Save string: ");
						CommonLib.ApplicationLogger.Information(rString);
					}
					response.EnsureSuccessStatusCode();
				}
				catch (Exception ex)
				{
					// At level 0 the request and reply are logged only here, on failure; at higher
					// levels they were already logged inside the try.
					if (LogServices.Instance.LogLevel == 0)
					{
						CommonLib.ApplicationLogger.Information("Result object to save: ");
						CommonLib.ApplicationLogger.Information(jsonString);
						CommonLib.ApplicationLogger.Information("Save string: ");
						CommonLib.ApplicationLogger.Information(rString);
					}
					CommonLib.ApplicationLogger.Error(ex.Message);
					// A failed post reports no line, so none is taken as saved.
					return savingResult;
				}
				
				// Every submitted line gets a Ready status once the post succeeded. An empty input
				// returns an empty list after still posting an empty array.
				foreach (DirectiveLine line in lines)
				{
					// Each status echoes the line's Id and marks it valid and not highlighted,
					// with empty worklist text.
					DirectiveLineStatusInfo lineDSI = new DirectiveLineStatusInfo
					{
						Id = line.Id,
						IsHighlighted = false,
						IsWorklistTestDataValid = true,
						Status = DirectiveLineStatus.Ready,
						WorklistTest = "",
						WorklistTestDisplayResult = ""
					};
					savingResult.Add(lineDSI);
				}
				return savingResult;
			}
		}

		/// <summary>
		/// Serializes the directive object as it is, with no wrapper, and posts it to the same
		/// address and path that SaveResult uses, with the save token.
		/// </summary>
		public void SaveDirective(DirectiveToSave directive)
		{
			tokenSave = tokenSaveLocker.GetToken();
			if (String.IsNullOrEmpty(tokenSave))
			{
				tokenSave = Authentication.GetAuth();
				tokenSaveLocker.RefreshToken(tokenSave);
			}
			
			string address = WebConfig.AppConfig.SaveResultsAddress;
			string path = WebConfig.AppConfig.SaveResultsPath;
		

			if (address.ToLower().Contains("https"))
			{
				ServicePointManager.SecurityProtocol = SecurityProtocolType.SystemDefault;
			}

			HttpClient client = HttpClientBuilder.Build();			
			{
				client.BaseAddress = new Uri(address);
				
				// Unlike SaveResult, the body is not wrapped in a DirectiveLines object.
				string jsonString = JsonConvert.SerializeObject(directive);
				MediaTypeWithQualityHeaderValue contentType = new MediaTypeWithQualityHeaderValue("application/json");
				client.DefaultRequestHeaders.Accept.Add(contentType);

				var jsonContent = new StringContent(jsonString.ToString(), Encoding.UTF8, "application/json");				
				client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", tokenSave);
				string rString = "";
				try
				{
					var response = client.PostAsync(path, jsonContent).Result;
					rString = response.Content.ReadAsStringAsync().Result;
					if (LogServices.Instance.LogLevel > 0 )
					{
						CommonLib.ApplicationLogger.Information("Directive to save: ");
						CommonLib.ApplicationLogger.Information(jsonString);
						CommonLib.ApplicationLogger.Information("Save directive string: ");
						CommonLib.ApplicationLogger.Information(rString);
					}
					response.EnsureSuccessStatusCode();
				}
				catch (Exception ex)
				{
					if (LogServices.Instance.LogLevel == 0)
					{
						CommonLib.ApplicationLogger.Information("Directive to save: ");
						CommonLib.ApplicationLogger.Information(jsonString);
						CommonLib.ApplicationLogger.Information("Save directive string: ");
						CommonLib.ApplicationLogger.Information(rString);
					}
					// Failures are only logged; the method returns nothing, so callers cannot tell
					// whether the directive was saved.
					CommonLib.ApplicationLogger.Error(ex.Message);

				}
			}
		}

	}
}
