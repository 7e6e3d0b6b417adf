-- The whole local life-cycle of one applicant: registration, latest pre-interview, documents, safety orientation,
-- PPE kit, plant ID, offer and joining, employee. PPE kit, plant ID and safety orientation rows hold the EmployeeID.
SELECT a.ApplicantID, a.FullName, a.IqumaID, s.SupplierName, c.CategoryName, et.EmployeementTypeName,
    pi.InterviewDate, it.DESCRIPTION AS InterviewTypeName, pi.InterviewTakenBy,
    CASE pi.Status WHEN 1 THEN 'Pending' WHEN 2 THEN 'Selected' WHEN 3 THEN 'Rejected' END AS InterviewStatusName,
    (SELECT group_concat(dt.DocumentTypeName, ', ') FROM ApplicantDocumentDetail dd JOIN DocumentType dt ON dt.DocumentTypeID = dd.DocumentTypeID
     WHERE dd.ApplicantDocumentID = dm.ApplicantDocumentID) AS SubmitedDocs,
    CASE dm.SubmitedDocument WHEN 1 THEN 'Yes' WHEN 0 THEN 'No' END AS SubmitedDocuments,
    strftime('%m/%d/%Y', so.SafetyOrientationDate) AS SafetyOrientationDates,
    CASE so.Status WHEN 1 THEN 'Pending' WHEN 2 THEN 'Approved' WHEN 3 THEN 'Cancel' END AS SaftyOrientationStatusName,
    (SELECT group_concat(im.ItemName, ', ') FROM ApplicantPPEKit k JOIN ItemMaster im ON im.ItemID = k.PPEKitType
     WHERE k.ApplicantID = a.EmployeeID) AS PPEKit,
    (SELECT CASE p.Status WHEN 1 THEN 'Pending' WHEN 2 THEN 'Approved' WHEN 3 THEN 'Cancel' END FROM ApplicantPlantID p
     WHERE p.ApplicantID = a.EmployeeID ORDER BY p.ID DESC LIMIT 1) AS PlantIDName,
    CASE a.Status WHEN 1 THEN 'Pending' WHEN 2 THEN 'Selected' WHEN 3 THEN 'Rejected' END AS SelectionStatus,
    IFNULL(o.OfferLetterNo, ob.OfferLetterNo) AS OfferLetterNo, ob.JoiningDate,
    a.EmployeeID, e.EmployeeNumber, pm.ProjectName, cl.ClientName
FROM ApplicantCVRegistration a
LEFT JOIN Supplier s ON s.SupplierID = a.SupplierID AND a.EmployeementTypeID = 1
LEFT JOIN Category c ON c.CategoryID = a.CategoryID
LEFT JOIN EmployeementType et ON et.EmployeementTypeID = a.EmployeementTypeID
LEFT JOIN PreInterview pi ON pi.ID = (SELECT MAX(ID) FROM PreInterview WHERE ApplicantID = a.ApplicantID)
LEFT JOIN SYSCODESD it ON it.CODEM_ID = 6 AND it.CODE_REF = pi.InterviewType
LEFT JOIN ApplicantDocumentMaster dm ON dm.ApplicantDocumentID = (SELECT MAX(ApplicantDocumentID) FROM ApplicantDocumentMaster WHERE ApplicantID = a.ApplicantID)
LEFT JOIN ApplicantSafetyOrientation so ON so.ID = (SELECT MAX(ID) FROM ApplicantSafetyOrientation WHERE ApplicantID = a.EmployeeID)
LEFT JOIN EmployeeOfferDetail o ON o.ID = (SELECT MAX(ID) FROM EmployeeOfferDetail WHERE ApplicantID = a.ApplicantID)
LEFT JOIN EmployeeOnBoard ob ON ob.ID = (SELECT MAX(ID) FROM EmployeeOnBoard WHERE ApplicantID = a.ApplicantID)
LEFT JOIN Employee e ON e.EmployeeID = a.EmployeeID
LEFT JOIN ProjectMonitorMaster pm ON pm.ProjectMonitorID = a.ProjectMonitorID
LEFT JOIN Client cl ON cl.ID = pm.CustomerID
WHERE a.ApplicantID = @ApplicantID
