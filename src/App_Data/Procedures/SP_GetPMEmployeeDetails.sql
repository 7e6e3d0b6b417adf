-- The employees mobilised on the project.
SELECT DISTINCT e.EmployeeID, e.EmployeeNumber, e.FullName, c.CategoryName
FROM EmployeeProjectMonitor epm
JOIN Employee e ON e.EmployeeID = epm.EmployeeID
LEFT JOIN Category c ON c.CategoryID = e.CategoryID
WHERE epm.ProjectMonitorID = @ProjectMonitorID AND epm.Status = 1
ORDER BY e.EmployeeNumber
