-- Every project (PO) with its client, manager, site co-ordinator and location names.
SELECT pm.ProjectMonitorID, pm.PurchaseOrderNumber, c.ClientName, pm.ProjectName, pm.PurchaseOrderValue,
    m.FullName AS ProjectManagerName, s.FullName AS SiteCoOrdinaterName, pm.Project_StartDate, pm.Project_EndDate,
    l.LocationName, pm.Latitude, pm.Longitude
FROM ProjectMonitorMaster pm
LEFT JOIN Client c ON c.ID = pm.CustomerID
LEFT JOIN Employee m ON CAST(m.EmployeeID AS TEXT) = pm.ProjectManager
LEFT JOIN Employee s ON CAST(s.EmployeeID AS TEXT) = pm.SiteCoOrdinater
LEFT JOIN Location l ON CAST(l.LocationID AS TEXT) = pm.Location
ORDER BY pm.ProjectMonitorID DESC
