/*
 * Runs one function over the command files in the exchange folder and records its outcome. Run
 * lists the folder's XML files by name, skipping result files, and keeps those whose root element
 * names a broker command that belongs to the function. Only then does it open the platform's
 * connector and pass each file to RunCommand. RunCommand runs the command, counts processed and
 * failed items into the shared result through Fail, writes the output beside the file and moves
 * the file into done/. Run saves the result twice: once while running, and again with the final
 * state.
 */
using BrariVio;
using Broker.BrokerCommands;
using Broker.BrokerHelpers;
using Broker.BrokerTypes;
using Newtonsoft.Json;
using SOLVONIX;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using Function = SOLVONIX.UserConsoleData.Function;

namespace WfSync
{
    /// <summary>
    /// One function's run: the commands the ERP left in the exchange folder (setting ErpExchangeFolder, relative
    /// to the config file) go through the platform's connector; each result is written beside its command, the
    /// command moves into done/, and the run's outcome is saved for the user console.
    /// </summary>
    public class SyncRun
    {
        /// <summary>
        /// Commands are named here without their Command suffix. A file holding any other command
        /// stays in the folder for a run of another function.
        /// </summary>
        static readonly Dictionary<Function, string[]> Commands = new Dictionary<Function, string[]>
        {
            [Function.orders] = new[] { "GetOrderList", "GetOrders", "GetCancelledOrders", "SetOrdersAsImported", "GetOrderStatuses", "GetPaymentMethods", "GetShippingMethods", "GetStores", "GetCustomers", "GetCustomerGroups", "GetOrderUrl" },
            [Function.products] = new[] { "GetProductsList", "GetProducts", "CreateProducts", "CreateVariableProducts", "CreateProductPacks", "UpdateProducts", "UpdateFinalVariantData", "GetCategories", "GetWarehouses", "GetLanguages", "GetProductUrl", "CreateCustomers" },
            [Function.feedback] = new[] { "SetOrderStatus", "SetOrderInvoiceNumber", "SetOrderShippingNumber", "UploadInvoices" },
        };

        readonly Function function;
        readonly UserConsoleData.Result result;

        public SyncRun(Function function)
        {
            this.function = function;
            // The console name is the config file's name without its extension, so runs of
            // different configs can be told apart.
            result = new UserConsoleData.Result { function = function, state = UserConsoleData.State.Running, config_name = Path.GetFileNameWithoutExtension(ConfigFile) };
        }

        static string ConfigFile => (string)AppDomain.CurrentDomain.GetData("APP_CONFIG_FILE");

        /// <summary>Returns true when every command went through without an error.</summary>
        public bool Run()
        {
            UserConsoleData.SaveResult(result);
            EventLog.Write($"{function}: start, config {ConfigFile}");
            try
            {
                var folder = Path.Combine(Path.GetDirectoryName(ConfigFile), Settings.GetString("ErpExchangeFolder"));
                // Files ending in .result.xml are this class's own outputs and are skipped.
                // Sorting by name sets the order in which the commands run.
                var commands = Directory.GetFiles(folder, "*.xml").Where(f => !f.EndsWith(".result.xml")).OrderBy(f => f)
                    .Select(f => (file: f, type: CommandType(f)))
                    .Where(c => c.type != null && Commands[function].Contains(c.type.Name.Replace("Command", ""))).ToList();
                // The connector is opened only when there is work, so a folder with no matching
                // commands succeeds without reading the platform setting.
                if (commands.Count > 0)
                {
                    var name = Settings.GetPrefixValue("StorePlatform");
                    // An unknown platform name fails the whole run as a single failed item rather
                    // than failing each command.
                    if (!Enum.TryParse(name, out StorePlatform platform))
                        throw new NotSupportedException($"No connector for platform '{name}'");
                    using (var connector = Connector.For(platform))
                    {
                        connector.Open(platform);
                        foreach (var (file, type) in commands)
                            RunCommand(connector, file, type);
                    }
                }
            }
            catch (Exception e)
            {
                Fail(e.Message);
                EventLog.Write(e, $"{function}");
            }

            // No failures gives OK, failures with some items processed give Warning, and failures
            // with nothing processed give Error. For example, 3 processed and 1 failed gives
            // Warning.
            result.state = result.items_failed == 0 ? UserConsoleData.State.OK
                : result.items_processed > 0 ? UserConsoleData.State.Warning : UserConsoleData.State.Error;
            result.ts = DateTime.Now;
            UserConsoleData.SaveResult(result);
            EventLog.Write($"{function}: {result} ({result.state})", result.state == UserConsoleData.State.OK ? EventLog.EventType.INFORMATION : EventLog.EventType.WARNING);
            return result.items_failed == 0;
        }

        /// <summary>The Broker command type named by the file's root element, or null.</summary>
        static Type CommandType(string file)
        {
            try
            {
                using (var reader = XmlReader.Create(file))
                {
                    // Only the root element is read here. Malformed XML yields null, and the file
                    // is skipped.
                    reader.MoveToContent();
                    // The root's local name must name a type in Command's own namespace and
                    // assembly; a root of GetOrdersCommand, for example, maps to that class.
                    var type = typeof(Command).Assembly.GetType(typeof(Command).Namespace + "." + reader.LocalName);
                    return type != null && type.IsSubclassOf(typeof(Command)) ? type : null;
                }
            }
            catch (XmlException)
            {
                return null;
            }
        }

        void RunCommand(Connector connector, string file, Type type)
        {
            var name = Path.GetFileNameWithoutExtension(file);
            EventLog.Write($"{function}: {name} ({type.Name})");
            object output;
            try
            {
                Command command;
                using (var reader = File.OpenRead(file))
                    command = (Command)new XmlSerializer(type).Deserialize(reader);
                output = connector.Run(command);
                // The output may be a CommandResults or a bare list of CommandResult, and every
                // unsuccessful entry becomes a failure.
                var results = (output as CommandResults)?.Results ?? output as IEnumerable<CommandResult>;
                foreach (var failed in results?.Where(r => !r.success) ?? Enumerable.Empty<CommandResult>())
                    Fail($"{name}: {failed}");
                // Orders and products read count as processed, each of their line errors as failed.
                var orders = output as GetOrdersCommandResult;
                var products = output as GetProductsCommandResult;
                foreach (var error in orders?.Errors ?? products?.Errors ?? new List<LineError>())
                    Fail($"{name}: #{error.id}: {error.error}");
                // The count falls through in order: successful results, else orders read, else
                // products read, else 1 for any other output. A list of results that all failed
                // adds 0.
                result.items_processed += results?.Count(r => r.success) ?? orders?.Orders.Count ?? products?.Products.Count ?? 1;
            }
            catch (Exception e)
            {
                EventLog.Write(e, name);
                // A failed command still gets a result file holding the exception text.
                output = new CommandResult { success = false, message = e.Message };
                Fail($"{name}: {e.Message}");
            }

            var folder = Path.GetDirectoryName(file);
            // The broker's own types are written as XML, and anything else, such as a client's
            // records, as indented JSON.
            if (output?.GetType().Assembly == typeof(Command).Assembly)
            {
                using (var writer = new Utf8StringWriter())
                {
                    new XmlSerializer(output.GetType()).Serialize(writer, output);
                    File.WriteAllText(Path.Combine(folder, name + ".result.xml"), writer.ToString());
                }
            }
            else
            {
                File.WriteAllText(Path.Combine(folder, name + ".result.json"), JsonConvert.SerializeObject(output, Newtonsoft.Json.Formatting.Indented));
            }
            Directory.CreateDirectory(Path.Combine(folder, "done"));
            // Any earlier file of the same name in done/ is deleted first, because File.Move does
            // not overwrite.
            File.Delete(Path.Combine(folder, "done", Path.GetFileName(file)));
            File.Move(file, Path.Combine(folder, "done", Path.GetFileName(file)));
        }

        void Fail(string description)
        {
            result.items_failed++;
            result.descriptions.Add(description);
        }
    }
}
