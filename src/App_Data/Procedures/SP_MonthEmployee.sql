-- One row per day of month @MONTH of year @YEAR: the day, and how many employees were working that day
-- (mobilised on a project: a ProjectMonitorEmployee row of that date with MobalizationStatus set),
-- in all, local and overseas (by the name of the employee's employment type). No rows for an invalid month.
WITH RECURSIVE days(d) AS (
    SELECT date(printf('%04d-%02d-01', @YEAR, @MONTH))
    UNION ALL
    SELECT date(d, '+1 day') FROM days WHERE strftime('%m', date(d, '+1 day')) = strftime('%m', d)
)
SELECT CAST(strftime('%d', days.d) AS INTEGER) AS Day,
    COUNT(DISTINCT w.EmployeeID) AS TotalEmployee,
    COUNT(DISTINCT CASE WHEN t.EmployeementTypeName LIKE '%local%' THEN w.EmployeeID END) AS LocalEmployee,
    COUNT(DISTINCT CASE WHEN t.EmployeementTypeName LIKE '%overseas%' THEN w.EmployeeID END) AS OverseasEmployee
FROM days
LEFT JOIN ([ProjectMonitorEmployee] w
    JOIN [Employee] e ON e.EmployeeID = w.EmployeeID
    LEFT JOIN [EmployeementType] t ON t.EmployeementTypeID = e.EmployeementTypeID)
    ON date(w.StartDate) = days.d AND w.MobalizationStatus = 1
WHERE days.d IS NOT NULL
GROUP BY days.d
ORDER BY days.d
