-- An employee's mobilised days between @StartDate and @EndDate with the attendance of each; @EmployeeID '-1' is "All".
SELECT p.EmployeeID, p.StartDate, e.EmployeeNumber, e.FullName,
    CASE p.attStatus WHEN 1 THEN 'Present' WHEN 0 THEN 'Absent' ELSE '' END AS attdStatus,
    c.CategoryName, t.EmployeementTypeName, IFNULL(e.EmployeementTypeID, 0) AS EmployeementTypeID
FROM ProjectMonitorEmployee p
JOIN Employee e ON e.EmployeeID = p.EmployeeID
LEFT JOIN Category c ON c.CategoryID = p.Category
LEFT JOIN EmployeementType t ON t.EmployeementTypeID = e.EmployeementTypeID
WHERE p.MobalizationStatus = 1 AND date(p.StartDate) BETWEEN date(@StartDate) AND date(@EndDate)
    AND (@EmployeeID = '-1' OR p.EmployeeID = @EmployeeID)
ORDER BY e.EmployeeNumber, p.StartDate
