-- The overseas life-cycle of one applicant: registration, latest interview plan, offer, visa medical, visa,
-- travel ticket (its travel agency as the airline), offer checklist, joining, employee; its project as VW_R2_Applicant.
SELECT a.ApplicantID, a.FullName, a.IqumaID, ag.AgencyName, c.CategoryName, et.EmployeementTypeName,
    ip.InterviewDate, ip.InterviewTakenBy,
    CASE ip.Status WHEN 1 THEN 'Pending' WHEN 2 THEN 'Selected' WHEN 3 THEN 'Rejected' END AS InterviewStatusName,
    o.OfferLetterNo, o.OfferDate, o.OfferStatus, ms.DESCRIPTION AS MedicalStatusName, v.VisaNumber,
    t.TicketNumber, t.TravelAgency AS AirlinesName, ck.AirportTransportRequired AS AirportTransport,
    ck.AccomodationRequired AS Accomodation, at.DESCRIPTION AS AccomodationTypeName, ob.JoiningDate,
    a.EmployeeID, e.EmployeeNumber, pm.ProjectName, cl.ClientName
FROM ApplicantCVRegistration a
LEFT JOIN ManpowerAgency ag ON ag.AgencyID = a.SupplierID AND a.EmployeementTypeID = 2
LEFT JOIN Category c ON c.CategoryID = a.CategoryID
LEFT JOIN EmployeementType et ON et.EmployeementTypeID = a.EmployeementTypeID
LEFT JOIN InterviewPlan ip ON ip.ID = (SELECT MAX(ID) FROM InterviewPlan WHERE ApplicantID = a.ApplicantID)
LEFT JOIN EmployeeOfferDetail o ON o.ID = (SELECT MAX(ID) FROM EmployeeOfferDetail WHERE ApplicantID = a.ApplicantID)
LEFT JOIN VisaMedical vm ON vm.ID = (SELECT MAX(ID) FROM VisaMedical WHERE ApplicantID = a.ApplicantID)
LEFT JOIN SYSCODESD ms ON ms.CODEM_ID = 7 AND ms.CODE_REF = vm.MedicalStatus
LEFT JOIN VisaProcess v ON v.ID = (SELECT MAX(ID) FROM VisaProcess WHERE ApplicantID = a.ApplicantID)
LEFT JOIN TravelTicketProcess t ON t.ID = (SELECT MAX(ID) FROM TravelTicketProcess WHERE ApplicantID = a.ApplicantID)
LEFT JOIN Employee_OfferCheckList ck ON ck.ID = (SELECT MAX(ID) FROM Employee_OfferCheckList WHERE ApplicantID = a.ApplicantID)
LEFT JOIN SYSCODESD at ON at.CODEM_ID = 8 AND at.CODE_REF = ck.AccomodationType
LEFT JOIN EmployeeOnBoard ob ON ob.ID = (SELECT MAX(ID) FROM EmployeeOnBoard WHERE ApplicantID = a.ApplicantID)
LEFT JOIN Employee e ON e.EmployeeID = a.EmployeeID
LEFT JOIN ProjectMonitorMaster pm ON pm.ProjectMonitorID = (SELECT ProjectMonitorID FROM VW_R2_Applicant WHERE ApplicantID = a.ApplicantID)
LEFT JOIN Client cl ON cl.ID = pm.CustomerID
WHERE a.ApplicantID = @ApplicantID
