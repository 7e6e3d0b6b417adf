-- One row of counts for the local recruitment dashboard. Local applicants are those whose employment
-- type is named local; the other counts are of those applicants' pre-interviews, safety orientations,
-- plant IDs (Status 1 pending, 2 selected) and PPE kits (1 assigned, 2 returned).
WITH app AS (
    SELECT a.ApplicantID, a.EmployeeID, a.Status FROM [ApplicantCVRegistration] a
    JOIN [EmployeementType] t ON t.EmployeementTypeID = a.EmployeementTypeID
    WHERE t.EmployeementTypeName LIKE '%local%'
)
SELECT (SELECT COUNT(*) FROM app) AS TotalApplicants,
    (SELECT COUNT(*) FROM app WHERE Status = 1) AS TotalPendingLocalApplicants,
    (SELECT COUNT(*) FROM app WHERE Status = 2) AS TotalSelectedLocalApplicants,
    (SELECT COUNT(*) FROM [PreInterview] x JOIN app ON app.ApplicantID = x.ApplicantID WHERE x.Status = 1) AS PendingInterviews,
    (SELECT COUNT(*) FROM [PreInterview] x JOIN app ON app.ApplicantID = x.ApplicantID WHERE x.Status = 2) AS SelectedInterviews,
    (SELECT COUNT(*) FROM [ApplicantSafetyOrientation] x JOIN app ON app.EmployeeID = x.ApplicantID WHERE x.Status = 1) AS PendingSaftyorientation,
    (SELECT COUNT(*) FROM [ApplicantSafetyOrientation] x JOIN app ON app.EmployeeID = x.ApplicantID WHERE x.Status = 2) AS SelectSaftyorientation,
    (SELECT COUNT(*) FROM [ApplicantPlantID] x JOIN app ON app.EmployeeID = x.ApplicantID WHERE x.Status = 1) AS PendingPlantID,
    (SELECT COUNT(*) FROM [ApplicantPlantID] x JOIN app ON app.EmployeeID = x.ApplicantID WHERE x.Status = 2) AS SelectPlantID,
    (SELECT COUNT(DISTINCT x.ApplicantID) FROM [ApplicantPPEKit] x JOIN app ON app.EmployeeID = x.ApplicantID WHERE x.Status = 1) AS AssignedPPEKit,
    (SELECT COUNT(DISTINCT x.ApplicantID) FROM [ApplicantPPEKit] x JOIN app ON app.EmployeeID = x.ApplicantID WHERE x.Status = 2) AS ReturnPPEKit
