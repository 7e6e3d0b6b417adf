-- The applicant's offer letter: latest offer and latest on-boarding (joining date).
SELECT ap.ApplicantID, ap.FullName, ap.Status, IFNULL(o.OfferLetterNo, ob.OfferLetterNo) AS OfferLetterNo,
    ob.JoiningDate, ap.EmployeeID
FROM ApplicantCVRegistration ap
LEFT JOIN EmployeeOfferDetail o ON o.ID = (SELECT MAX(ID) FROM EmployeeOfferDetail WHERE ApplicantID = ap.ApplicantID)
LEFT JOIN EmployeeOnBoard ob ON ob.ID = (SELECT MAX(ID) FROM EmployeeOnBoard WHERE ApplicantID = ap.ApplicantID)
WHERE ap.ApplicantID = @ApplicantID
