<%@ Application Inherits="sybedex.com.MvcApplication" %>
