-- One row per category line of the project: the ordered quantity and how many employees of that
-- category are mobilised on the project.
SELECT d.ProjectMonitorID, d.Category, c.CategoryName, IFNULL(d.Quantity, 0) AS Quantity, t.EmployeementTypeName,
    (SELECT COUNT(DISTINCT epm.EmployeeID) FROM EmployeeProjectMonitor epm JOIN Employee e ON e.EmployeeID = epm.EmployeeID
     WHERE epm.ProjectMonitorID = d.ProjectMonitorID AND epm.Status = 1 AND e.CategoryID = d.Category) AS AssignedEmployees
FROM ProjectMonitorDetail d
LEFT JOIN Category c ON c.CategoryID = d.Category
LEFT JOIN EmployeementType t ON t.EmployeementTypeID = d.EmployeementTypeID
WHERE d.ProjectMonitorID = @ProjectMonitorID
ORDER BY d.PMD_ID
