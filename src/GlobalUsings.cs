// The files write Common.Utility, Windows.AreaToolsBase, Generic.GlobalDorvitec and
// WsDorvitecGeneric.Goods from inside namespace QuabeNia, as if it lived under Dorvitec.
global using Common = Dorvitec.Common;
global using Windows = Dorvitec.Windows;
global using Generic = Dorvitec.Generic;
global using WsDorvitecGeneric = Dorvitec.Generic.WsDorvitecGeneric;
// Goods and Customer are both back-end data classes and Torvoza.Fgs.Agent classes; the files that
// import both namespaces mean the data classes.
global using Goods = Dorvitec.Generic.WsDorvitecGeneric.Goods;
global using Customer = Dorvitec.Generic.WsDorvitecGeneric.Customer;
