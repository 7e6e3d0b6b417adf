-- The employees mobilised on the project on the day @StartDate, with the attendance recorded for that day.
SELECT p.EmployeeID, e.EmployeeNumber, e.FullName, c.CategoryName, p.StartDate, p.attStatus
FROM ProjectMonitorEmployee p
JOIN Employee e ON e.EmployeeID = p.EmployeeID
LEFT JOIN Category c ON c.CategoryID = p.Category
WHERE p.ProjectMonitorID = @ProjectMonitorID AND p.MobalizationStatus = 1 AND date(p.StartDate) = date(@StartDate)
ORDER BY e.EmployeeNumber
