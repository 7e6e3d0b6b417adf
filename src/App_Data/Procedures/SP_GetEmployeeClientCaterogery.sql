-- The employee picked in the accommodation page's employee list (@ID, an EmployeeID as text): the
-- Iqama ID from the employee's registration (else the employee number) and the name.
SELECT IFNULL((SELECT MAX(ap.IqumaID) FROM ApplicantCVRegistration ap WHERE ap.EmployeeID = e.EmployeeID), e.EmployeeNumber) AS IqumaID,
    e.FullName AS EmployeeName
FROM Employee e
WHERE e.EmployeeID = CAST(@ID AS int)
