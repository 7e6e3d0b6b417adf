-- The employees mobilised on the project, with their mobilisation date.
SELECT e.EmployeeID, epm.ProjectMonitorID, e.EmployeementTypeID, e.EmployeeNumber, e.FullName, c.CategoryName,
    t.EmployeementTypeName, pm.ProjectName,
    CASE e.EmployeementTypeID WHEN 1 THEN (SELECT SupplierName FROM Supplier WHERE SupplierID = e.AgencyID)
        WHEN 2 THEN (SELECT AgencyName FROM ManpowerAgency WHERE AgencyID = e.AgencyID) END AS AgencyName,
    strftime('%m/%d/%Y', epm.MobilizationDate) AS MobilizationDates, epm.Status
FROM EmployeeProjectMonitor epm
JOIN Employee e ON e.EmployeeID = epm.EmployeeID
JOIN ProjectMonitorMaster pm ON pm.ProjectMonitorID = epm.ProjectMonitorID
LEFT JOIN Category c ON c.CategoryID = e.CategoryID
LEFT JOIN EmployeementType t ON t.EmployeementTypeID = e.EmployeementTypeID
WHERE epm.ProjectMonitorID = @ProjectMonitorID AND epm.Status = 1
ORDER BY e.EmployeeNumber
