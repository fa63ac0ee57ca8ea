using Newtonsoft.Json;

namespace IxroVio.REST.Types
{
}
