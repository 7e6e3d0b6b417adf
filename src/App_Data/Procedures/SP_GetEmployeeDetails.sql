-- Employees on the project @Search (its client with them); -1 ("All" in the project list) gives every employee.
SELECT e.EmployeeID, e.EmployeeNumber, e.FullName, t.EmployeementTypeName, c.CategoryName,
    CASE e.EmployeementTypeID WHEN 1 THEN s.SupplierName WHEN 2 THEN a.AgencyName END AS AgencyName,
    cl.ClientName, e.IsActive
FROM Employee e
LEFT JOIN EmployeementType t ON t.EmployeementTypeID = e.EmployeementTypeID
LEFT JOIN Category c ON c.CategoryID = e.CategoryID
LEFT JOIN Supplier s ON s.SupplierID = e.AgencyID
LEFT JOIN ManpowerAgency a ON a.AgencyID = e.AgencyID
LEFT JOIN ProjectMonitorMaster p ON p.ProjectMonitorID = e.ProjectMonitorID
LEFT JOIN Client cl ON cl.ID = p.CustomerID
WHERE @Search = -1 OR e.ProjectMonitorID = @Search
ORDER BY e.EmployeeNumber
