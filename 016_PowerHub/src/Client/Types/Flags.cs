/*
 * Describes order flag JSON: each Flag carries its config and its flag definitions, which the
 * client flattens into one cached list. Definitions reuse Flag's archivization Config, while
 * newOrdersCount and userConfig stay untyped objects. The client reads a bare Flag array rather
 * than the wrapping Get_Response.
 */
using System;

namespace PowerHub.Client.Types
{
    public class Flags
    {
        public class Get_Response
        {
            public Flag[] flags { get; set; }
            public class Flag
            {
                public string id { get; set; }
                public string name { get; set; }
                public string code { get; set; }
                public bool isPredefined { get; set; }                
                public Config config { get; set; }
                public Flagdefintion[] flagDefintions { get; set; }
                public class Config
                {                    
                    public bool isArchivizationEnabled { get; set; }
                    public int daysToArchivization { get; set; }
                }
                public class Flagdefintion
                {
                    public string id { get; set; }
                    public string flagGroupDefinitionId { get; set; }
                    public string name { get; set; }
                    public string code { get; set; }
                    public object newOrdersCount { get; set; }
                    public object userConfig { get; set; }
                    public Config config { get; set; }                    
                }
            }
        }        
    }
}
