-- Active employees per project and category; the count comes in CategoryID, where the caller reads it.
-- @ProjectMonitorID -1 ("All" in the project list) counts every project.
SELECT p.ProjectName, cl.ClientName, c.CategoryName, COUNT(*) AS CategoryID
FROM Employee e
JOIN ProjectMonitorMaster p ON p.ProjectMonitorID = e.ProjectMonitorID
LEFT JOIN Client cl ON cl.ID = p.CustomerID
LEFT JOIN Category c ON c.CategoryID = e.CategoryID
WHERE IFNULL(e.IsActive, 1) = 1 AND (@ProjectMonitorID = -1 OR e.ProjectMonitorID = @ProjectMonitorID)
GROUP BY p.ProjectMonitorID, e.CategoryID
ORDER BY p.ProjectName, c.CategoryName
