// Namespaces that files import and take nothing from.
namespace DalvaLio.Filters { }
namespace DalvaLio.Logging { }
namespace DalvaLio.Logger.Logging { }
namespace DalvaLio.DatabaseModels.Equipment { }
namespace GAS_Arabian_ERP_PM.Models { }
namespace GASDatabase.CustomProcedures { }
namespace GASDatabase.DBHandler { }
