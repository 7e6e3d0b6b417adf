-- One employee's mobilised days on the project.
SELECT p.PME_ID, p.EmployeeID, e.EmployeeNumber, e.FullName, c.CategoryName, p.StartDate
FROM ProjectMonitorEmployee p
JOIN Employee e ON e.EmployeeID = p.EmployeeID
LEFT JOIN Category c ON c.CategoryID = p.Category
WHERE p.ProjectMonitorID = @ProjectMonitorID AND p.EmployeeID = @EmployeeID AND p.MobalizationStatus = 1 AND p.StartDate IS NOT NULL
ORDER BY p.StartDate
