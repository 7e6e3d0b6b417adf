-- Active employees linked to the project and not yet mobilised on it, who are not mobilised on any
-- project on a day between @StartDate and @EndDate.
SELECT DISTINCT e.EmployeeID, e.EmployeeNumber, e.FullName, IFNULL(e.CategoryID, 0) AS CategoryID, c.CategoryName, e.IsActive,
    e.EmployeementTypeID, t.EmployeementTypeName,
    CASE e.EmployeementTypeID WHEN 1 THEN (SELECT SupplierName FROM Supplier WHERE SupplierID = e.AgencyID)
        WHEN 2 THEN (SELECT AgencyName FROM ManpowerAgency WHERE AgencyID = e.AgencyID) END AS AgencyName
FROM Employee e
JOIN EmployeeProjectMonitor epm ON epm.EmployeeID = e.EmployeeID AND epm.ProjectMonitorID = @ProjectMonitorID AND epm.Status IS NULL
LEFT JOIN Category c ON c.CategoryID = e.CategoryID
LEFT JOIN EmployeementType t ON t.EmployeementTypeID = e.EmployeementTypeID
WHERE e.IsActive = 1 AND NOT EXISTS (SELECT 1 FROM ProjectMonitorEmployee p WHERE p.EmployeeID = e.EmployeeID
    AND p.MobalizationStatus = 1 AND date(p.StartDate) BETWEEN date(@StartDate) AND date(@EndDate))
ORDER BY e.EmployeeNumber
